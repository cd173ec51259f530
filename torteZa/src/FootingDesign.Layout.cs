/*
 * Builds the footing design window: input groups, three drawing panels, results box and status
 * bar.
 */
using System.Windows.Forms;

namespace torteZa
{
    public partial class FootingDesign : Form
    {
        /// <summary>
        /// Top-docked groups stack in reverse add order, so the last one added shows first.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelInputs = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.btnExportPDF = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.groupBoxSoil = new System.Windows.Forms.GroupBox();
            this.cboDistBarSize = new System.Windows.Forms.ComboBox();
            this.lblDistBarSize = new System.Windows.Forms.Label();
            this.cboMainBarSize = new System.Windows.Forms.ComboBox();
            this.lblMainBarSize = new System.Windows.Forms.Label();
            this.txtQa = new System.Windows.Forms.TextBox();
            this.lblQa = new System.Windows.Forms.Label();
            this.groupBoxLoads2 = new System.Windows.Forms.GroupBox();
            this.txtMuy2 = new System.Windows.Forms.TextBox();
            this.lblMuy2 = new System.Windows.Forms.Label();
            this.txtMux2 = new System.Windows.Forms.TextBox();
            this.lblMux2 = new System.Windows.Forms.Label();
            this.txtPu2 = new System.Windows.Forms.TextBox();
            this.lblPu2 = new System.Windows.Forms.Label();
            this.groupBoxLoads1 = new System.Windows.Forms.GroupBox();
            this.txtMuy1 = new System.Windows.Forms.TextBox();
            this.lblMuy1 = new System.Windows.Forms.Label();
            this.txtMux1 = new System.Windows.Forms.TextBox();
            this.lblMux1 = new System.Windows.Forms.Label();
            this.txtPu1 = new System.Windows.Forms.TextBox();
            this.lblPu1 = new System.Windows.Forms.Label();
            this.groupBoxMaterials = new System.Windows.Forms.GroupBox();
            this.txtFy = new System.Windows.Forms.TextBox();
            this.lblFy = new System.Windows.Forms.Label();
            this.txtFc = new System.Windows.Forms.TextBox();
            this.lblFc = new System.Windows.Forms.Label();
            this.groupBoxFootingGeom = new System.Windows.Forms.GroupBox();
            this.txtCover = new System.Windows.Forms.TextBox();
            this.lblCover = new System.Windows.Forms.Label();
            this.txtFootingH = new System.Windows.Forms.TextBox();
            this.lblFootingH = new System.Windows.Forms.Label();
            this.txtFootingB = new System.Windows.Forms.TextBox();
            this.lblFootingB = new System.Windows.Forms.Label();
            this.txtFootingL = new System.Windows.Forms.TextBox();
            this.lblFootingL = new System.Windows.Forms.Label();
            this.groupBoxStrapBeam = new System.Windows.Forms.GroupBox();
            this.txtStrapBs = new System.Windows.Forms.TextBox();
            this.lblStrapBs = new System.Windows.Forms.Label();
            this.txtStrapHs = new System.Windows.Forms.TextBox();
            this.lblStrapHs = new System.Windows.Forms.Label();
            this.groupBoxCol2 = new System.Windows.Forms.GroupBox();
            this.txtColSpacing = new System.Windows.Forms.TextBox();
            this.lblColSpacing = new System.Windows.Forms.Label();
            this.txtHc2 = new System.Windows.Forms.TextBox();
            this.lblHc2 = new System.Windows.Forms.Label();
            this.txtBc2 = new System.Windows.Forms.TextBox();
            this.lblBc2 = new System.Windows.Forms.Label();
            this.groupBoxCol1 = new System.Windows.Forms.GroupBox();
            this.txtCol1X = new System.Windows.Forms.TextBox();
            this.lblCol1X = new System.Windows.Forms.Label();
            this.cboColPosition = new System.Windows.Forms.ComboBox();
            this.lblColPosition = new System.Windows.Forms.Label();
            this.txtHc1 = new System.Windows.Forms.TextBox();
            this.lblHc1 = new System.Windows.Forms.Label();
            this.txtBc1 = new System.Windows.Forms.TextBox();
            this.lblBc1 = new System.Windows.Forms.Label();
            this.groupBoxFootingType = new System.Windows.Forms.GroupBox();
            this.rdoStrap = new System.Windows.Forms.RadioButton();
            this.rdoCombined = new System.Windows.Forms.RadioButton();
            this.rdoIsolated = new System.Windows.Forms.RadioButton();
            this.panelVisualization = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPlanView = new System.Windows.Forms.GroupBox();
            this.pnlPlanView = new System.Windows.Forms.Panel();
            this.groupBoxPressure = new System.Windows.Forms.GroupBox();
            this.pnlPressure = new System.Windows.Forms.Panel();
            this.groupBoxSection = new System.Windows.Forms.GroupBox();
            this.pnlSection = new System.Windows.Forms.Panel();
            this.groupBoxResults = new System.Windows.Forms.GroupBox();
            this.txtResults = new System.Windows.Forms.RichTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusRight = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutMain.SuspendLayout();
            this.panelInputs.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.groupBoxSoil.SuspendLayout();
            this.groupBoxLoads2.SuspendLayout();
            this.groupBoxLoads1.SuspendLayout();
            this.groupBoxMaterials.SuspendLayout();
            this.groupBoxFootingGeom.SuspendLayout();
            this.groupBoxStrapBeam.SuspendLayout();
            this.groupBoxCol2.SuspendLayout();
            this.groupBoxCol1.SuspendLayout();
            this.groupBoxFootingType.SuspendLayout();
            this.panelVisualization.SuspendLayout();
            this.groupBoxPlanView.SuspendLayout();
            this.groupBoxPressure.SuspendLayout();
            this.groupBoxSection.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();

            this.tableLayoutMain.ColumnCount = 2;
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 390F));
            this.tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.Controls.Add(this.panelInputs, 0, 0);
            this.tableLayoutMain.Controls.Add(this.panelVisualization, 1, 0);
            this.tableLayoutMain.Controls.Add(this.groupBoxResults, 0, 1);
            this.tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutMain.Name = "tableLayoutMain";
            this.tableLayoutMain.RowCount = 2;
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutMain.SetColumnSpan(this.groupBoxResults, 2);
            this.tableLayoutMain.Size = new System.Drawing.Size(1100, 678);
            this.tableLayoutMain.TabIndex = 0;

            this.panelInputs.AutoScroll = true;
            this.panelInputs.Controls.Add(this.panelButtons);
            this.panelInputs.Controls.Add(this.groupBoxSoil);
            this.panelInputs.Controls.Add(this.groupBoxLoads2);
            this.panelInputs.Controls.Add(this.groupBoxLoads1);
            this.panelInputs.Controls.Add(this.groupBoxMaterials);
            this.panelInputs.Controls.Add(this.groupBoxStrapBeam);
            this.panelInputs.Controls.Add(this.groupBoxFootingGeom);
            this.panelInputs.Controls.Add(this.groupBoxCol2);
            this.panelInputs.Controls.Add(this.groupBoxCol1);
            this.panelInputs.Controls.Add(this.groupBoxFootingType);
            this.panelInputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInputs.Location = new System.Drawing.Point(3, 3);
            this.panelInputs.Name = "panelInputs";
            this.panelInputs.Padding = new System.Windows.Forms.Padding(4);
            this.panelInputs.Size = new System.Drawing.Size(384, 452);
            this.panelInputs.TabIndex = 0;

            this.panelButtons.Controls.Add(this.btnCalculate);
            this.panelButtons.Controls.Add(this.btnExportPDF);
            this.panelButtons.Controls.Add(this.btnReset);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Location = new System.Drawing.Point(4, 834);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.panelButtons.Size = new System.Drawing.Size(359, 42);
            this.panelButtons.TabIndex = 8;

            this.btnCalculate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalculate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnCalculate.Location = new System.Drawing.Point(3, 7);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(100, 28);
            this.btnCalculate.TabIndex = 0;
            this.btnCalculate.Text = "Calculate (F5)";
            this.btnCalculate.UseVisualStyleBackColor = false;

            this.btnExportPDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportPDF.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnExportPDF.Location = new System.Drawing.Point(109, 7);
            this.btnExportPDF.Name = "btnExportPDF";
            this.btnExportPDF.Size = new System.Drawing.Size(110, 28);
            this.btnExportPDF.TabIndex = 1;
            this.btnExportPDF.Text = "Export PDF (Ctrl+S)";
            this.btnExportPDF.UseVisualStyleBackColor = false;

            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReset.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnReset.Location = new System.Drawing.Point(225, 7);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(90, 28);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Reset (Ctrl+R)";
            this.btnReset.UseVisualStyleBackColor = false;

            this.groupBoxSoil.Controls.Add(this.cboDistBarSize);
            this.groupBoxSoil.Controls.Add(this.lblDistBarSize);
            this.groupBoxSoil.Controls.Add(this.cboMainBarSize);
            this.groupBoxSoil.Controls.Add(this.lblMainBarSize);
            this.groupBoxSoil.Controls.Add(this.txtQa);
            this.groupBoxSoil.Controls.Add(this.lblQa);
            this.groupBoxSoil.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSoil.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxSoil.Location = new System.Drawing.Point(4, 720);
            this.groupBoxSoil.Name = "groupBoxSoil";
            this.groupBoxSoil.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBoxSoil.Size = new System.Drawing.Size(359, 114);
            this.groupBoxSoil.TabIndex = 7;
            this.groupBoxSoil.TabStop = false;
            this.groupBoxSoil.Text = "Soil && Reinforcement";

            this.cboDistBarSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDistBarSize.Location = new System.Drawing.Point(160, 78);
            this.cboDistBarSize.Name = "cboDistBarSize";
            this.cboDistBarSize.Size = new System.Drawing.Size(170, 23);
            this.cboDistBarSize.TabIndex = 5;

            this.lblDistBarSize.AutoSize = true;
            this.lblDistBarSize.Location = new System.Drawing.Point(15, 81);
            this.lblDistBarSize.Name = "lblDistBarSize";
            this.lblDistBarSize.Size = new System.Drawing.Size(125, 15);
            this.lblDistBarSize.TabIndex = 4;
            this.lblDistBarSize.Text = "Short Dir. Bar (mm):";

            this.cboMainBarSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMainBarSize.Location = new System.Drawing.Point(160, 50);
            this.cboMainBarSize.Name = "cboMainBarSize";
            this.cboMainBarSize.Size = new System.Drawing.Size(170, 23);
            this.cboMainBarSize.TabIndex = 3;

            this.lblMainBarSize.AutoSize = true;
            this.lblMainBarSize.Location = new System.Drawing.Point(15, 53);
            this.lblMainBarSize.Name = "lblMainBarSize";
            this.lblMainBarSize.Size = new System.Drawing.Size(113, 15);
            this.lblMainBarSize.TabIndex = 2;
            this.lblMainBarSize.Text = "Long Dir. Bar (mm):";

            this.txtQa.Location = new System.Drawing.Point(160, 22);
            this.txtQa.Name = "txtQa";
            this.txtQa.Size = new System.Drawing.Size(170, 23);
            this.txtQa.TabIndex = 1;
            this.txtQa.Text = "150";

            this.lblQa.AutoSize = true;
            this.lblQa.Location = new System.Drawing.Point(15, 25);
            this.lblQa.Name = "lblQa";
            this.lblQa.Size = new System.Drawing.Size(113, 15);
            this.lblQa.TabIndex = 0;
            this.lblQa.Text = "Allowable qa (kPa):";

            this.groupBoxLoads2.Controls.Add(this.txtMuy2);
            this.groupBoxLoads2.Controls.Add(this.lblMuy2);
            this.groupBoxLoads2.Controls.Add(this.txtMux2);
            this.groupBoxLoads2.Controls.Add(this.lblMux2);
            this.groupBoxLoads2.Controls.Add(this.txtPu2);
            this.groupBoxLoads2.Controls.Add(this.lblPu2);
            this.groupBoxLoads2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxLoads2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxLoads2.Location = new System.Drawing.Point(4, 606);
            this.groupBoxLoads2.Name = "groupBoxLoads2";
            this.groupBoxLoads2.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBoxLoads2.Size = new System.Drawing.Size(359, 114);
            this.groupBoxLoads2.TabIndex = 6;
            this.groupBoxLoads2.TabStop = false;
            this.groupBoxLoads2.Text = "Loads - Column 2 (Factored)";

            this.txtMuy2.Location = new System.Drawing.Point(160, 78);
            this.txtMuy2.Name = "txtMuy2";
            this.txtMuy2.Size = new System.Drawing.Size(170, 23);
            this.txtMuy2.TabIndex = 5;
            this.txtMuy2.Text = "0";

            this.lblMuy2.AutoSize = true;
            this.lblMuy2.Location = new System.Drawing.Point(15, 81);
            this.lblMuy2.Name = "lblMuy2";
            this.lblMuy2.Size = new System.Drawing.Size(103, 15);
            this.lblMuy2.TabIndex = 4;
            this.lblMuy2.Text = "Muy2 (kN·m):";

            this.txtMux2.Location = new System.Drawing.Point(160, 50);
            this.txtMux2.Name = "txtMux2";
            this.txtMux2.Size = new System.Drawing.Size(170, 23);
            this.txtMux2.TabIndex = 3;
            this.txtMux2.Text = "0";

            this.lblMux2.AutoSize = true;
            this.lblMux2.Location = new System.Drawing.Point(15, 53);
            this.lblMux2.Name = "lblMux2";
            this.lblMux2.Size = new System.Drawing.Size(104, 15);
            this.lblMux2.TabIndex = 2;
            this.lblMux2.Text = "Mux2 (kN·m):";

            this.txtPu2.Location = new System.Drawing.Point(160, 22);
            this.txtPu2.Name = "txtPu2";
            this.txtPu2.Size = new System.Drawing.Size(170, 23);
            this.txtPu2.TabIndex = 1;
            this.txtPu2.Text = "800";

            this.lblPu2.AutoSize = true;
            this.lblPu2.Location = new System.Drawing.Point(15, 25);
            this.lblPu2.Name = "lblPu2";
            this.lblPu2.Size = new System.Drawing.Size(70, 15);
            this.lblPu2.TabIndex = 0;
            this.lblPu2.Text = "Pu2 (kN):";

            this.groupBoxLoads1.Controls.Add(this.txtMuy1);
            this.groupBoxLoads1.Controls.Add(this.lblMuy1);
            this.groupBoxLoads1.Controls.Add(this.txtMux1);
            this.groupBoxLoads1.Controls.Add(this.lblMux1);
            this.groupBoxLoads1.Controls.Add(this.txtPu1);
            this.groupBoxLoads1.Controls.Add(this.lblPu1);
            this.groupBoxLoads1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxLoads1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxLoads1.Location = new System.Drawing.Point(4, 492);
            this.groupBoxLoads1.Name = "groupBoxLoads1";
            this.groupBoxLoads1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBoxLoads1.Size = new System.Drawing.Size(359, 114);
            this.groupBoxLoads1.TabIndex = 5;
            this.groupBoxLoads1.TabStop = false;
            this.groupBoxLoads1.Text = "Loads - Column 1 (Factored)";

            this.txtMuy1.Location = new System.Drawing.Point(160, 78);
            this.txtMuy1.Name = "txtMuy1";
            this.txtMuy1.Size = new System.Drawing.Size(170, 23);
            this.txtMuy1.TabIndex = 5;
            this.txtMuy1.Text = "0";

            this.lblMuy1.AutoSize = true;
            this.lblMuy1.Location = new System.Drawing.Point(15, 81);
            this.lblMuy1.Name = "lblMuy1";
            this.lblMuy1.Size = new System.Drawing.Size(103, 15);
            this.lblMuy1.TabIndex = 4;
            this.lblMuy1.Text = "Muy1 (kN·m):";

            this.txtMux1.Location = new System.Drawing.Point(160, 50);
            this.txtMux1.Name = "txtMux1";
            this.txtMux1.Size = new System.Drawing.Size(170, 23);
            this.txtMux1.TabIndex = 3;
            this.txtMux1.Text = "0";

            this.lblMux1.AutoSize = true;
            this.lblMux1.Location = new System.Drawing.Point(15, 53);
            this.lblMux1.Name = "lblMux1";
            this.lblMux1.Size = new System.Drawing.Size(104, 15);
            this.lblMux1.TabIndex = 2;
            this.lblMux1.Text = "Mux1 (kN·m):";

            this.txtPu1.Location = new System.Drawing.Point(160, 22);
            this.txtPu1.Name = "txtPu1";
            this.txtPu1.Size = new System.Drawing.Size(170, 23);
            this.txtPu1.TabIndex = 1;
            this.txtPu1.Text = "1000";

            this.lblPu1.AutoSize = true;
            this.lblPu1.Location = new System.Drawing.Point(15, 25);
            this.lblPu1.Name = "lblPu1";
            this.lblPu1.Size = new System.Drawing.Size(70, 15);
            this.lblPu1.TabIndex = 0;
            this.lblPu1.Text = "Pu1 (kN):";

            this.groupBoxMaterials.Controls.Add(this.txtFy);
            this.groupBoxMaterials.Controls.Add(this.lblFy);
            this.groupBoxMaterials.Controls.Add(this.txtFc);
            this.groupBoxMaterials.Controls.Add(this.lblFc);
            this.groupBoxMaterials.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxMaterials.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxMaterials.Location = new System.Drawing.Point(4, 406);
            this.groupBoxMaterials.Name = "groupBoxMaterials";
            this.groupBoxMaterials.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBoxMaterials.Size = new System.Drawing.Size(359, 86);
            this.groupBoxMaterials.TabIndex = 4;
            this.groupBoxMaterials.TabStop = false;
            this.groupBoxMaterials.Text = "Materials";

            this.txtFy.Location = new System.Drawing.Point(160, 50);
            this.txtFy.Name = "txtFy";
            this.txtFy.Size = new System.Drawing.Size(170, 23);
            this.txtFy.TabIndex = 3;
            this.txtFy.Text = "420";

            this.lblFy.AutoSize = true;
            this.lblFy.Location = new System.Drawing.Point(15, 53);
            this.lblFy.Name = "lblFy";
            this.lblFy.Size = new System.Drawing.Size(62, 15);
            this.lblFy.TabIndex = 2;
            this.lblFy.Text = "fy (MPa):";

            this.txtFc.Location = new System.Drawing.Point(160, 22);
            this.txtFc.Name = "txtFc";
            this.txtFc.Size = new System.Drawing.Size(170, 23);
            this.txtFc.TabIndex = 1;
            this.txtFc.Text = "28";

            this.lblFc.AutoSize = true;
            this.lblFc.Location = new System.Drawing.Point(15, 25);
            this.lblFc.Name = "lblFc";
            this.lblFc.Size = new System.Drawing.Size(66, 15);
            this.lblFc.TabIndex = 0;
            this.lblFc.Text = "f'c (MPa):";

            this.groupBoxFootingGeom.Controls.Add(this.txtCover);
            this.groupBoxFootingGeom.Controls.Add(this.lblCover);
            this.groupBoxFootingGeom.Controls.Add(this.txtFootingH);
            this.groupBoxFootingGeom.Controls.Add(this.lblFootingH);
            this.groupBoxFootingGeom.Controls.Add(this.txtFootingB);
            this.groupBoxFootingGeom.Controls.Add(this.lblFootingB);
            this.groupBoxFootingGeom.Controls.Add(this.txtFootingL);
            this.groupBoxFootingGeom.Controls.Add(this.lblFootingL);
            this.groupBoxFootingGeom.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFootingGeom.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxFootingGeom.Location = new System.Drawing.Point(4, 266);
            this.groupBoxFootingGeom.Name = "groupBoxFootingGeom";
            this.groupBoxFootingGeom.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBoxFootingGeom.Size = new System.Drawing.Size(359, 140);
            this.groupBoxFootingGeom.TabIndex = 3;
            this.groupBoxFootingGeom.TabStop = false;
            this.groupBoxFootingGeom.Text = "Footing Geometry";

            this.txtCover.Location = new System.Drawing.Point(160, 106);
            this.txtCover.Name = "txtCover";
            this.txtCover.Size = new System.Drawing.Size(170, 23);
            this.txtCover.TabIndex = 7;
            this.txtCover.Text = "75";

            this.lblCover.AutoSize = true;
            this.lblCover.Location = new System.Drawing.Point(15, 109);
            this.lblCover.Name = "lblCover";
            this.lblCover.Size = new System.Drawing.Size(112, 15);
            this.lblCover.TabIndex = 6;
            this.lblCover.Text = "Clear Cover (mm):";

            this.txtFootingH.Location = new System.Drawing.Point(160, 78);
            this.txtFootingH.Name = "txtFootingH";
            this.txtFootingH.Size = new System.Drawing.Size(170, 23);
            this.txtFootingH.TabIndex = 5;
            this.txtFootingH.Text = "500";

            this.lblFootingH.AutoSize = true;
            this.lblFootingH.Location = new System.Drawing.Point(15, 81);
            this.lblFootingH.Name = "lblFootingH";
            this.lblFootingH.Size = new System.Drawing.Size(117, 15);
            this.lblFootingH.TabIndex = 4;
            this.lblFootingH.Text = "Depth h (mm):";

            this.txtFootingB.Location = new System.Drawing.Point(160, 50);
            this.txtFootingB.Name = "txtFootingB";
            this.txtFootingB.Size = new System.Drawing.Size(170, 23);
            this.txtFootingB.TabIndex = 3;
            this.txtFootingB.Text = "2000";

            this.lblFootingB.AutoSize = true;
            this.lblFootingB.Location = new System.Drawing.Point(15, 53);
            this.lblFootingB.Name = "lblFootingB";
            this.lblFootingB.Size = new System.Drawing.Size(117, 15);
            this.lblFootingB.TabIndex = 2;
            this.lblFootingB.Text = "Width B (mm):";

            this.txtFootingL.Location = new System.Drawing.Point(160, 22);
            this.txtFootingL.Name = "txtFootingL";
            this.txtFootingL.Size = new System.Drawing.Size(170, 23);
            this.txtFootingL.TabIndex = 1;
            this.txtFootingL.Text = "2000";

            this.lblFootingL.AutoSize = true;
            this.lblFootingL.Location = new System.Drawing.Point(15, 25);
            this.lblFootingL.Name = "lblFootingL";
            this.lblFootingL.Size = new System.Drawing.Size(117, 15);
            this.lblFootingL.TabIndex = 0;
            this.lblFootingL.Text = "Length L (mm):";

            this.groupBoxStrapBeam.Controls.Add(this.txtStrapHs);
            this.groupBoxStrapBeam.Controls.Add(this.lblStrapHs);
            this.groupBoxStrapBeam.Controls.Add(this.txtStrapBs);
            this.groupBoxStrapBeam.Controls.Add(this.lblStrapBs);
            this.groupBoxStrapBeam.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxStrapBeam.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxStrapBeam.Location = new System.Drawing.Point(4, 406);
            this.groupBoxStrapBeam.Name = "groupBoxStrapBeam";
            this.groupBoxStrapBeam.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBoxStrapBeam.Size = new System.Drawing.Size(359, 84);
            this.groupBoxStrapBeam.TabIndex = 10;
            this.groupBoxStrapBeam.TabStop = false;
            this.groupBoxStrapBeam.Text = "Strap Beam";

            this.txtStrapBs.Location = new System.Drawing.Point(160, 22);
            this.txtStrapBs.Name = "txtStrapBs";
            this.txtStrapBs.Size = new System.Drawing.Size(170, 23);
            this.txtStrapBs.TabIndex = 1;
            this.txtStrapBs.Text = "300";

            this.lblStrapBs.AutoSize = true;
            this.lblStrapBs.Location = new System.Drawing.Point(15, 25);
            this.lblStrapBs.Name = "lblStrapBs";
            this.lblStrapBs.Size = new System.Drawing.Size(120, 15);
            this.lblStrapBs.TabIndex = 0;
            this.lblStrapBs.Text = "Beam Width bs (mm):";

            this.txtStrapHs.Location = new System.Drawing.Point(160, 50);
            this.txtStrapHs.Name = "txtStrapHs";
            this.txtStrapHs.Size = new System.Drawing.Size(170, 23);
            this.txtStrapHs.TabIndex = 3;
            this.txtStrapHs.Text = "500";

            this.lblStrapHs.AutoSize = true;
            this.lblStrapHs.Location = new System.Drawing.Point(15, 53);
            this.lblStrapHs.Name = "lblStrapHs";
            this.lblStrapHs.Size = new System.Drawing.Size(120, 15);
            this.lblStrapHs.TabIndex = 2;
            this.lblStrapHs.Text = "Beam Depth hs (mm):";

            this.groupBoxCol2.Controls.Add(this.txtColSpacing);
            this.groupBoxCol2.Controls.Add(this.lblColSpacing);
            this.groupBoxCol2.Controls.Add(this.txtHc2);
            this.groupBoxCol2.Controls.Add(this.lblHc2);
            this.groupBoxCol2.Controls.Add(this.txtBc2);
            this.groupBoxCol2.Controls.Add(this.lblBc2);
            this.groupBoxCol2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxCol2.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxCol2.Location = new System.Drawing.Point(4, 152);
            this.groupBoxCol2.Name = "groupBoxCol2";
            this.groupBoxCol2.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBoxCol2.Size = new System.Drawing.Size(359, 114);
            this.groupBoxCol2.TabIndex = 2;
            this.groupBoxCol2.TabStop = false;
            this.groupBoxCol2.Text = "Column 2 Geometry (Combined)";

            this.txtColSpacing.Location = new System.Drawing.Point(160, 78);
            this.txtColSpacing.Name = "txtColSpacing";
            this.txtColSpacing.Size = new System.Drawing.Size(170, 23);
            this.txtColSpacing.TabIndex = 5;
            this.txtColSpacing.Text = "1500";

            this.lblColSpacing.AutoSize = true;
            this.lblColSpacing.Location = new System.Drawing.Point(15, 81);
            this.lblColSpacing.Name = "lblColSpacing";
            this.lblColSpacing.Size = new System.Drawing.Size(105, 15);
            this.lblColSpacing.TabIndex = 4;
            this.lblColSpacing.Text = "Column 2 x2 (mm):";

            this.txtHc2.Location = new System.Drawing.Point(160, 50);
            this.txtHc2.Name = "txtHc2";
            this.txtHc2.Size = new System.Drawing.Size(170, 23);
            this.txtHc2.TabIndex = 3;
            this.txtHc2.Text = "400";

            this.lblHc2.AutoSize = true;
            this.lblHc2.Location = new System.Drawing.Point(15, 53);
            this.lblHc2.Name = "lblHc2";
            this.lblHc2.Size = new System.Drawing.Size(72, 15);
            this.lblHc2.TabIndex = 2;
            this.lblHc2.Text = "hc2 (mm):";

            this.txtBc2.Location = new System.Drawing.Point(160, 22);
            this.txtBc2.Name = "txtBc2";
            this.txtBc2.Size = new System.Drawing.Size(170, 23);
            this.txtBc2.TabIndex = 1;
            this.txtBc2.Text = "400";

            this.lblBc2.AutoSize = true;
            this.lblBc2.Location = new System.Drawing.Point(15, 25);
            this.lblBc2.Name = "lblBc2";
            this.lblBc2.Size = new System.Drawing.Size(72, 15);
            this.lblBc2.TabIndex = 0;
            this.lblBc2.Text = "bc2 (mm):";

            this.groupBoxCol1.Controls.Add(this.txtCol1X);
            this.groupBoxCol1.Controls.Add(this.lblCol1X);
            this.groupBoxCol1.Controls.Add(this.cboColPosition);
            this.groupBoxCol1.Controls.Add(this.lblColPosition);
            this.groupBoxCol1.Controls.Add(this.txtHc1);
            this.groupBoxCol1.Controls.Add(this.lblHc1);
            this.groupBoxCol1.Controls.Add(this.txtBc1);
            this.groupBoxCol1.Controls.Add(this.lblBc1);
            this.groupBoxCol1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxCol1.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxCol1.Location = new System.Drawing.Point(4, 38);
            this.groupBoxCol1.Name = "groupBoxCol1";
            this.groupBoxCol1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.groupBoxCol1.Size = new System.Drawing.Size(359, 114);
            this.groupBoxCol1.TabIndex = 1;
            this.groupBoxCol1.TabStop = false;
            this.groupBoxCol1.Text = "Column 1 Geometry";

            this.txtCol1X.Location = new System.Drawing.Point(160, 78);
            this.txtCol1X.Name = "txtCol1X";
            this.txtCol1X.Size = new System.Drawing.Size(170, 23);
            this.txtCol1X.TabIndex = 7;
            this.txtCol1X.Text = "500";

            this.lblCol1X.AutoSize = true;
            this.lblCol1X.Location = new System.Drawing.Point(15, 81);
            this.lblCol1X.Name = "lblCol1X";
            this.lblCol1X.Size = new System.Drawing.Size(105, 15);
            this.lblCol1X.TabIndex = 6;
            this.lblCol1X.Text = "Column 1 x1 (mm):";

            this.cboColPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColPosition.Location = new System.Drawing.Point(160, 78);
            this.cboColPosition.Name = "cboColPosition";
            this.cboColPosition.Size = new System.Drawing.Size(170, 23);
            this.cboColPosition.TabIndex = 5;

            this.lblColPosition.AutoSize = true;
            this.lblColPosition.Location = new System.Drawing.Point(15, 81);
            this.lblColPosition.Name = "lblColPosition";
            this.lblColPosition.Size = new System.Drawing.Size(107, 15);
            this.lblColPosition.TabIndex = 4;
            this.lblColPosition.Text = "Column Position:";

            this.txtHc1.Location = new System.Drawing.Point(160, 22);
            this.txtHc1.Name = "txtHc1";
            this.txtHc1.Size = new System.Drawing.Size(170, 23);
            this.txtHc1.TabIndex = 3;
            this.txtHc1.Text = "400";

            this.lblHc1.AutoSize = true;
            this.lblHc1.Location = new System.Drawing.Point(15, 25);
            this.lblHc1.Name = "lblHc1";
            this.lblHc1.Size = new System.Drawing.Size(72, 15);
            this.lblHc1.TabIndex = 2;
            this.lblHc1.Text = "hc1 (mm):";

            this.txtBc1.Location = new System.Drawing.Point(160, 50);
            this.txtBc1.Name = "txtBc1";
            this.txtBc1.Size = new System.Drawing.Size(170, 23);
            this.txtBc1.TabIndex = 1;
            this.txtBc1.Text = "400";

            this.lblBc1.AutoSize = true;
            this.lblBc1.Location = new System.Drawing.Point(15, 53);
            this.lblBc1.Name = "lblBc1";
            this.lblBc1.Size = new System.Drawing.Size(72, 15);
            this.lblBc1.TabIndex = 0;
            this.lblBc1.Text = "bc1 (mm):";

            this.groupBoxFootingType.Controls.Add(this.rdoStrap);
            this.groupBoxFootingType.Controls.Add(this.rdoCombined);
            this.groupBoxFootingType.Controls.Add(this.rdoIsolated);
            this.groupBoxFootingType.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxFootingType.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxFootingType.Location = new System.Drawing.Point(4, 4);
            this.groupBoxFootingType.Name = "groupBoxFootingType";
            this.groupBoxFootingType.Padding = new System.Windows.Forms.Padding(8, 4, 8, 2);
            this.groupBoxFootingType.Size = new System.Drawing.Size(359, 55);
            this.groupBoxFootingType.TabIndex = 0;
            this.groupBoxFootingType.TabStop = false;
            this.groupBoxFootingType.Text = "Footing Type";

            this.rdoStrap.AutoSize = true;
            this.rdoStrap.Location = new System.Drawing.Point(15, 34);
            this.rdoStrap.Name = "rdoStrap";
            this.rdoStrap.Size = new System.Drawing.Size(97, 19);
            this.rdoStrap.TabIndex = 2;
            this.rdoStrap.Text = "Strap Footing";
            this.rdoStrap.UseVisualStyleBackColor = true;

            this.rdoCombined.AutoSize = true;
            this.rdoCombined.Location = new System.Drawing.Point(180, 15);
            this.rdoCombined.Name = "rdoCombined";
            this.rdoCombined.Size = new System.Drawing.Size(127, 19);
            this.rdoCombined.TabIndex = 1;
            this.rdoCombined.Text = "Combined Footing";
            this.rdoCombined.UseVisualStyleBackColor = true;

            this.rdoIsolated.AutoSize = true;
            this.rdoIsolated.Checked = true;
            this.rdoIsolated.Location = new System.Drawing.Point(15, 15);
            this.rdoIsolated.Name = "rdoIsolated";
            this.rdoIsolated.Size = new System.Drawing.Size(119, 19);
            this.rdoIsolated.TabIndex = 0;
            this.rdoIsolated.TabStop = true;
            this.rdoIsolated.Text = "Isolated Footing";
            this.rdoIsolated.UseVisualStyleBackColor = true;

            this.panelVisualization.ColumnCount = 3;
            this.panelVisualization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.panelVisualization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.panelVisualization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.panelVisualization.Controls.Add(this.groupBoxPlanView, 0, 0);
            this.panelVisualization.Controls.Add(this.groupBoxPressure, 1, 0);
            this.panelVisualization.Controls.Add(this.groupBoxSection, 2, 0);
            this.panelVisualization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVisualization.Location = new System.Drawing.Point(393, 3);
            this.panelVisualization.Name = "panelVisualization";
            this.panelVisualization.RowCount = 1;
            this.panelVisualization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelVisualization.Size = new System.Drawing.Size(704, 452);
            this.panelVisualization.TabIndex = 1;

            this.groupBoxPlanView.Controls.Add(this.pnlPlanView);
            this.groupBoxPlanView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPlanView.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxPlanView.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPlanView.Name = "groupBoxPlanView";
            this.groupBoxPlanView.Padding = new System.Windows.Forms.Padding(6);
            this.groupBoxPlanView.Size = new System.Drawing.Size(698, 174);
            this.groupBoxPlanView.TabIndex = 0;
            this.groupBoxPlanView.TabStop = false;
            this.groupBoxPlanView.Text = "Plan View";

            this.pnlPlanView.BackColor = System.Drawing.Color.White;
            this.pnlPlanView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPlanView.Location = new System.Drawing.Point(6, 22);
            this.pnlPlanView.Name = "pnlPlanView";
            this.pnlPlanView.Size = new System.Drawing.Size(686, 146);
            this.pnlPlanView.TabIndex = 0;

            this.groupBoxPressure.Controls.Add(this.pnlPressure);
            this.groupBoxPressure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPressure.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxPressure.Location = new System.Drawing.Point(3, 183);
            this.groupBoxPressure.Name = "groupBoxPressure";
            this.groupBoxPressure.Padding = new System.Windows.Forms.Padding(6);
            this.groupBoxPressure.Size = new System.Drawing.Size(698, 129);
            this.groupBoxPressure.TabIndex = 1;
            this.groupBoxPressure.TabStop = false;
            this.groupBoxPressure.Text = "Bearing Pressure Diagram";

            this.pnlPressure.BackColor = System.Drawing.Color.White;
            this.pnlPressure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPressure.Location = new System.Drawing.Point(6, 22);
            this.pnlPressure.Name = "pnlPressure";
            this.pnlPressure.Size = new System.Drawing.Size(686, 101);
            this.pnlPressure.TabIndex = 0;

            this.groupBoxSection.Controls.Add(this.pnlSection);
            this.groupBoxSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSection.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxSection.Location = new System.Drawing.Point(3, 318);
            this.groupBoxSection.Name = "groupBoxSection";
            this.groupBoxSection.Padding = new System.Windows.Forms.Padding(6);
            this.groupBoxSection.Size = new System.Drawing.Size(698, 131);
            this.groupBoxSection.TabIndex = 2;
            this.groupBoxSection.TabStop = false;
            this.groupBoxSection.Text = "Cross Section";

            this.pnlSection.BackColor = System.Drawing.Color.White;
            this.pnlSection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSection.Location = new System.Drawing.Point(6, 22);
            this.pnlSection.Name = "pnlSection";
            this.pnlSection.Size = new System.Drawing.Size(686, 103);
            this.pnlSection.TabIndex = 0;

            this.groupBoxResults.Controls.Add(this.txtResults);
            this.groupBoxResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxResults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.groupBoxResults.Location = new System.Drawing.Point(3, 461);
            this.groupBoxResults.Name = "groupBoxResults";
            this.groupBoxResults.Padding = new System.Windows.Forms.Padding(6);
            this.groupBoxResults.Size = new System.Drawing.Size(1094, 214);
            this.groupBoxResults.TabIndex = 2;
            this.groupBoxResults.TabStop = false;
            this.groupBoxResults.Text = "Design Results";

            this.txtResults.BackColor = System.Drawing.Color.White;
            this.txtResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResults.Font = new System.Drawing.Font("Consolas", 8.5F);
            this.txtResults.Location = new System.Drawing.Point(6, 22);
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            this.txtResults.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
            this.txtResults.Size = new System.Drawing.Size(1082, 186);
            this.txtResults.TabIndex = 0;
            this.txtResults.Text = "";
            this.txtResults.WordWrap = false;

            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLabel1, this.toolStripStatusRight
            });
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1100, 22);
            this.statusStrip1.TabIndex = 1;

            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(1021, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.toolStripStatusRight.Name = "toolStripStatusRight";
            this.toolStripStatusRight.Size = new System.Drawing.Size(64, 17);
            this.toolStripStatusRight.Text = "ACI 318-25";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.tableLayoutMain);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "FootingDesign";
            this.Text = "Footing Design - ACI 318-25";

            this.tableLayoutMain.ResumeLayout(false);
            this.panelInputs.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.groupBoxSoil.ResumeLayout(false);
            this.groupBoxSoil.PerformLayout();
            this.groupBoxLoads2.ResumeLayout(false);
            this.groupBoxLoads2.PerformLayout();
            this.groupBoxLoads1.ResumeLayout(false);
            this.groupBoxLoads1.PerformLayout();
            this.groupBoxMaterials.ResumeLayout(false);
            this.groupBoxMaterials.PerformLayout();
            this.groupBoxFootingGeom.ResumeLayout(false);
            this.groupBoxFootingGeom.PerformLayout();
            this.groupBoxStrapBeam.ResumeLayout(false);
            this.groupBoxStrapBeam.PerformLayout();
            this.groupBoxCol2.ResumeLayout(false);
            this.groupBoxCol2.PerformLayout();
            this.groupBoxCol1.ResumeLayout(false);
            this.groupBoxCol1.PerformLayout();
            this.groupBoxFootingType.ResumeLayout(false);
            this.groupBoxFootingType.PerformLayout();
            this.panelVisualization.ResumeLayout(false);
            this.groupBoxPlanView.ResumeLayout(false);
            this.groupBoxPressure.ResumeLayout(false);
            this.groupBoxSection.ResumeLayout(false);
            this.groupBoxResults.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
