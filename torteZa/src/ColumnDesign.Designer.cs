namespace torteZa
{
    partial class ColumnDesign
    {
        private void InitializeComponent()
        {
            tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            panelInputs = new System.Windows.Forms.Panel();
            panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            btnCalculate = new System.Windows.Forms.Button();
            btnExportPDF = new System.Windows.Forms.Button();
            btnReset = new System.Windows.Forms.Button();
            groupBoxSlenderness = new System.Windows.Forms.GroupBox();
            chkBraced = new System.Windows.Forms.CheckBox();
            txtK = new System.Windows.Forms.TextBox();
            lblK = new System.Windows.Forms.Label();
            txtLu = new System.Windows.Forms.TextBox();
            lblLu = new System.Windows.Forms.Label();
            groupBoxLoads = new System.Windows.Forms.GroupBox();
            txtMuy = new System.Windows.Forms.TextBox();
            lblMuy = new System.Windows.Forms.Label();
            txtVuy = new System.Windows.Forms.TextBox();
            lblVuy = new System.Windows.Forms.Label();
            txtVux = new System.Windows.Forms.TextBox();
            lblVux = new System.Windows.Forms.Label();
            txtMu = new System.Windows.Forms.TextBox();
            lblMu = new System.Windows.Forms.Label();
            txtPu = new System.Windows.Forms.TextBox();
            lblPu = new System.Windows.Forms.Label();
            groupBoxReinforcement = new System.Windows.Forms.GroupBox();
            txtTieSpacing = new System.Windows.Forms.TextBox();
            lblTieSpacing = new System.Windows.Forms.Label();
            txtTieLegsY = new System.Windows.Forms.TextBox();
            lblTieLegsY = new System.Windows.Forms.Label();
            txtTieLegsX = new System.Windows.Forms.TextBox();
            lblTieLegsX = new System.Windows.Forms.Label();
            cboTieBarSize = new System.Windows.Forms.ComboBox();
            lblTieBarSize = new System.Windows.Forms.Label();
            txtBarsHeight = new System.Windows.Forms.TextBox();
            lblBarsHeight = new System.Windows.Forms.Label();
            txtBarsWidth = new System.Windows.Forms.TextBox();
            lblBarsWidth = new System.Windows.Forms.Label();
            cboMainBarSize = new System.Windows.Forms.ComboBox();
            lblMainBarSize = new System.Windows.Forms.Label();
            groupBoxMaterials = new System.Windows.Forms.GroupBox();
            txtFy = new System.Windows.Forms.TextBox();
            lblFy = new System.Windows.Forms.Label();
            txtFc = new System.Windows.Forms.TextBox();
            lblFc = new System.Windows.Forms.Label();
            groupBoxGeometry = new System.Windows.Forms.GroupBox();
            txtCover = new System.Windows.Forms.TextBox();
            lblCover = new System.Windows.Forms.Label();
            txtHeight = new System.Windows.Forms.TextBox();
            lblHeight = new System.Windows.Forms.Label();
            txtWidth = new System.Windows.Forms.TextBox();
            lblWidth = new System.Windows.Forms.Label();
            panelVisualization = new System.Windows.Forms.TableLayoutPanel();
            groupBoxCrossSection = new System.Windows.Forms.GroupBox();
            pnlCrossSection = new System.Windows.Forms.Panel();
            panelDiagrams = new System.Windows.Forms.TableLayoutPanel();
            groupBoxPMDiagram = new System.Windows.Forms.GroupBox();
            pnlPMDiagram = new System.Windows.Forms.Panel();
            groupBox3DSurface = new System.Windows.Forms.GroupBox();
            pnl3DDiagram = new System.Windows.Forms.Panel();
            groupBoxResults = new System.Windows.Forms.GroupBox();
            txtResults = new System.Windows.Forms.RichTextBox();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripStatusRight = new System.Windows.Forms.ToolStripStatusLabel();
            tableLayoutMain.SuspendLayout();
            panelInputs.SuspendLayout();
            panelButtons.SuspendLayout();
            groupBoxSlenderness.SuspendLayout();
            groupBoxLoads.SuspendLayout();
            groupBoxReinforcement.SuspendLayout();
            groupBoxMaterials.SuspendLayout();
            groupBoxGeometry.SuspendLayout();
            panelVisualization.SuspendLayout();
            groupBoxCrossSection.SuspendLayout();
            panelDiagrams.SuspendLayout();
            groupBoxPMDiagram.SuspendLayout();
            groupBox3DSurface.SuspendLayout();
            groupBoxResults.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutMain
            // 
            tableLayoutMain.ColumnCount = 2;
            tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 390F));
            tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutMain.Controls.Add(panelInputs, 0, 0);
            tableLayoutMain.Controls.Add(panelVisualization, 1, 0);
            tableLayoutMain.Controls.Add(groupBoxResults, 0, 1);
            tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            tableLayoutMain.Name = "tableLayoutMain";
            tableLayoutMain.RowCount = 2;
            tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            tableLayoutMain.Size = new System.Drawing.Size(1100, 678);
            tableLayoutMain.TabIndex = 0;
            // 
            // panelInputs
            // 
            panelInputs.AutoScroll = true;
            panelInputs.Controls.Add(panelButtons);
            panelInputs.Controls.Add(groupBoxSlenderness);
            panelInputs.Controls.Add(groupBoxLoads);
            panelInputs.Controls.Add(groupBoxReinforcement);
            panelInputs.Controls.Add(groupBoxMaterials);
            panelInputs.Controls.Add(groupBoxGeometry);
            panelInputs.Dock = System.Windows.Forms.DockStyle.Fill;
            panelInputs.Location = new System.Drawing.Point(3, 3);
            panelInputs.Name = "panelInputs";
            panelInputs.Padding = new System.Windows.Forms.Padding(4);
            panelInputs.Size = new System.Drawing.Size(384, 452);
            panelInputs.TabIndex = 0;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btnCalculate);
            panelButtons.Controls.Add(btnExportPDF);
            panelButtons.Controls.Add(btnReset);
            panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            panelButtons.Location = new System.Drawing.Point(4, 560);
            panelButtons.Name = "panelButtons";
            panelButtons.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            panelButtons.Size = new System.Drawing.Size(359, 40);
            panelButtons.TabIndex = 5;
            // 
            // btnCalculate
            // 
            btnCalculate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCalculate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            btnCalculate.Location = new System.Drawing.Point(3, 7);
            btnCalculate.Name = "btnCalculate";
            btnCalculate.Size = new System.Drawing.Size(100, 28);
            btnCalculate.TabIndex = 0;
            btnCalculate.Text = "Calculate (F5)";
            btnCalculate.UseVisualStyleBackColor = false;
            // 
            // btnExportPDF
            // 
            btnExportPDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnExportPDF.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            btnExportPDF.Location = new System.Drawing.Point(109, 7);
            btnExportPDF.Name = "btnExportPDF";
            btnExportPDF.Size = new System.Drawing.Size(110, 28);
            btnExportPDF.TabIndex = 1;
            btnExportPDF.Text = "Export PDF (Ctrl+S)";
            btnExportPDF.UseVisualStyleBackColor = false;
            // 
            // btnReset
            // 
            btnReset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnReset.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            btnReset.Location = new System.Drawing.Point(225, 7);
            btnReset.Name = "btnReset";
            btnReset.Size = new System.Drawing.Size(90, 28);
            btnReset.TabIndex = 2;
            btnReset.Text = "Reset (Ctrl+R)";
            btnReset.UseVisualStyleBackColor = false;
            // 
            // groupBoxSlenderness
            // 
            groupBoxSlenderness.Controls.Add(chkBraced);
            groupBoxSlenderness.Controls.Add(txtK);
            groupBoxSlenderness.Controls.Add(lblK);
            groupBoxSlenderness.Controls.Add(txtLu);
            groupBoxSlenderness.Controls.Add(lblLu);
            groupBoxSlenderness.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxSlenderness.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBoxSlenderness.Location = new System.Drawing.Point(4, 465);
            groupBoxSlenderness.Name = "groupBoxSlenderness";
            groupBoxSlenderness.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            groupBoxSlenderness.Size = new System.Drawing.Size(359, 95);
            groupBoxSlenderness.TabIndex = 4;
            groupBoxSlenderness.TabStop = false;
            groupBoxSlenderness.Text = "Slenderness";
            // 
            // chkBraced
            // 
            chkBraced.AutoSize = true;
            chkBraced.Checked = true;
            chkBraced.CheckState = System.Windows.Forms.CheckState.Checked;
            chkBraced.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            chkBraced.Location = new System.Drawing.Point(14, 70);
            chkBraced.Name = "chkBraced";
            chkBraced.Size = new System.Drawing.Size(122, 19);
            chkBraced.TabIndex = 4;
            chkBraced.Text = "Braced (Nonsway)";
            chkBraced.UseVisualStyleBackColor = true;
            // 
            // txtK
            // 
            txtK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtK.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtK.Location = new System.Drawing.Point(195, 43);
            txtK.Name = "txtK";
            txtK.Size = new System.Drawing.Size(60, 23);
            txtK.TabIndex = 3;
            txtK.Text = "1.0";
            txtK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblK
            // 
            lblK.AutoSize = true;
            lblK.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblK.Location = new System.Drawing.Point(11, 46);
            lblK.Name = "lblK";
            lblK.Size = new System.Drawing.Size(140, 15);
            lblK.TabIndex = 2;
            lblK.Text = "Effective Length Factor k:";
            // 
            // txtLu
            // 
            txtLu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtLu.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtLu.Location = new System.Drawing.Point(195, 19);
            txtLu.Name = "txtLu";
            txtLu.Size = new System.Drawing.Size(60, 23);
            txtLu.TabIndex = 1;
            txtLu.Text = "3000";
            txtLu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLu
            // 
            lblLu.AutoSize = true;
            lblLu.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblLu.Location = new System.Drawing.Point(11, 22);
            lblLu.Name = "lblLu";
            lblLu.Size = new System.Drawing.Size(152, 15);
            lblLu.TabIndex = 0;
            lblLu.Text = "Unsupported Length (mm):";
            // 
            // groupBoxLoads
            // 
            groupBoxLoads.Controls.Add(txtVuy);
            groupBoxLoads.Controls.Add(lblVuy);
            groupBoxLoads.Controls.Add(txtVux);
            groupBoxLoads.Controls.Add(lblVux);
            groupBoxLoads.Controls.Add(txtMuy);
            groupBoxLoads.Controls.Add(lblMuy);
            groupBoxLoads.Controls.Add(txtMu);
            groupBoxLoads.Controls.Add(lblMu);
            groupBoxLoads.Controls.Add(txtPu);
            groupBoxLoads.Controls.Add(lblPu);
            groupBoxLoads.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxLoads.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBoxLoads.Location = new System.Drawing.Point(4, 367);
            groupBoxLoads.Name = "groupBoxLoads";
            groupBoxLoads.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            groupBoxLoads.Size = new System.Drawing.Size(359, 146);
            groupBoxLoads.TabIndex = 3;
            groupBoxLoads.TabStop = false;
            groupBoxLoads.Text = "Factored Loads";
            // 
            // txtMuy
            // 
            txtMuy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtMuy.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtMuy.Location = new System.Drawing.Point(195, 67);
            txtMuy.Name = "txtMuy";
            txtMuy.Size = new System.Drawing.Size(60, 23);
            txtMuy.TabIndex = 5;
            txtMuy.Text = "0";
            txtMuy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMuy
            // 
            lblMuy.AutoSize = true;
            lblMuy.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblMuy.Location = new System.Drawing.Point(11, 70);
            lblMuy.Name = "lblMuy";
            lblMuy.Size = new System.Drawing.Size(76, 15);
            lblMuy.TabIndex = 4;
            lblMuy.Text = "Muy (kN-m):";
            // 
            // txtVuy
            // 
            txtVuy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtVuy.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtVuy.Location = new System.Drawing.Point(195, 115);
            txtVuy.Name = "txtVuy";
            txtVuy.Size = new System.Drawing.Size(60, 23);
            txtVuy.TabIndex = 9;
            txtVuy.Text = "0";
            txtVuy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblVuy
            // 
            lblVuy.AutoSize = true;
            lblVuy.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblVuy.Location = new System.Drawing.Point(11, 118);
            lblVuy.Name = "lblVuy";
            lblVuy.Size = new System.Drawing.Size(60, 15);
            lblVuy.TabIndex = 8;
            lblVuy.Text = "Vuy (kN):";
            // 
            // txtVux
            // 
            txtVux.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtVux.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtVux.Location = new System.Drawing.Point(195, 91);
            txtVux.Name = "txtVux";
            txtVux.Size = new System.Drawing.Size(60, 23);
            txtVux.TabIndex = 7;
            txtVux.Text = "0";
            txtVux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblVux
            // 
            lblVux.AutoSize = true;
            lblVux.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblVux.Location = new System.Drawing.Point(11, 94);
            lblVux.Name = "lblVux";
            lblVux.Size = new System.Drawing.Size(60, 15);
            lblVux.TabIndex = 6;
            lblVux.Text = "Vux (kN):";
            // 
            // txtMu
            // 
            txtMu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtMu.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtMu.Location = new System.Drawing.Point(195, 43);
            txtMu.Name = "txtMu";
            txtMu.Size = new System.Drawing.Size(60, 23);
            txtMu.TabIndex = 3;
            txtMu.Text = "200";
            txtMu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMu
            // 
            lblMu.AutoSize = true;
            lblMu.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblMu.Location = new System.Drawing.Point(11, 46);
            lblMu.Name = "lblMu";
            lblMu.Size = new System.Drawing.Size(75, 15);
            lblMu.TabIndex = 2;
            lblMu.Text = "Mux (kN-m):";
            // 
            // txtPu
            // 
            txtPu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtPu.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtPu.Location = new System.Drawing.Point(195, 19);
            txtPu.Name = "txtPu";
            txtPu.Size = new System.Drawing.Size(60, 23);
            txtPu.TabIndex = 1;
            txtPu.Text = "1500";
            txtPu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPu
            // 
            lblPu.AutoSize = true;
            lblPu.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblPu.Location = new System.Drawing.Point(11, 22);
            lblPu.Name = "lblPu";
            lblPu.Size = new System.Drawing.Size(50, 15);
            lblPu.TabIndex = 0;
            lblPu.Text = "Pu (kN):";
            // 
            // groupBoxReinforcement
            // 
            groupBoxReinforcement.Controls.Add(txtTieSpacing);
            groupBoxReinforcement.Controls.Add(lblTieSpacing);
            groupBoxReinforcement.Controls.Add(txtTieLegsY);
            groupBoxReinforcement.Controls.Add(lblTieLegsY);
            groupBoxReinforcement.Controls.Add(txtTieLegsX);
            groupBoxReinforcement.Controls.Add(lblTieLegsX);
            groupBoxReinforcement.Controls.Add(cboTieBarSize);
            groupBoxReinforcement.Controls.Add(lblTieBarSize);
            groupBoxReinforcement.Controls.Add(txtBarsHeight);
            groupBoxReinforcement.Controls.Add(lblBarsHeight);
            groupBoxReinforcement.Controls.Add(txtBarsWidth);
            groupBoxReinforcement.Controls.Add(lblBarsWidth);
            groupBoxReinforcement.Controls.Add(cboMainBarSize);
            groupBoxReinforcement.Controls.Add(lblMainBarSize);
            groupBoxReinforcement.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxReinforcement.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBoxReinforcement.Location = new System.Drawing.Point(4, 171);
            groupBoxReinforcement.Name = "groupBoxReinforcement";
            groupBoxReinforcement.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            groupBoxReinforcement.Size = new System.Drawing.Size(359, 196);
            groupBoxReinforcement.TabIndex = 2;
            groupBoxReinforcement.TabStop = false;
            groupBoxReinforcement.Text = "Reinforcement";
            // 
            // txtTieSpacing
            // 
            txtTieSpacing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtTieSpacing.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtTieSpacing.Location = new System.Drawing.Point(195, 171);
            txtTieSpacing.Name = "txtTieSpacing";
            txtTieSpacing.Size = new System.Drawing.Size(60, 23);
            txtTieSpacing.TabIndex = 13;
            txtTieSpacing.Text = "300";
            txtTieSpacing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTieSpacing
            // 
            lblTieSpacing.AutoSize = true;
            lblTieSpacing.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblTieSpacing.Location = new System.Drawing.Point(11, 174);
            lblTieSpacing.Name = "lblTieSpacing";
            lblTieSpacing.Size = new System.Drawing.Size(112, 15);
            lblTieSpacing.TabIndex = 12;
            lblTieSpacing.Text = "Tie Spacing s (mm):";
            // 
            // txtTieLegsY
            // 
            txtTieLegsY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtTieLegsY.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtTieLegsY.Location = new System.Drawing.Point(195, 145);
            txtTieLegsY.Name = "txtTieLegsY";
            txtTieLegsY.Size = new System.Drawing.Size(60, 23);
            txtTieLegsY.TabIndex = 11;
            txtTieLegsY.Text = "2";
            txtTieLegsY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTieLegsY
            // 
            lblTieLegsY.AutoSize = true;
            lblTieLegsY.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblTieLegsY.Location = new System.Drawing.Point(11, 148);
            lblTieLegsY.Name = "lblTieLegsY";
            lblTieLegsY.Size = new System.Drawing.Size(104, 15);
            lblTieLegsY.TabIndex = 10;
            lblTieLegsY.Text = "Legs along height:";
            // 
            // txtTieLegsX
            // 
            txtTieLegsX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtTieLegsX.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtTieLegsX.Location = new System.Drawing.Point(195, 119);
            txtTieLegsX.Name = "txtTieLegsX";
            txtTieLegsX.Size = new System.Drawing.Size(60, 23);
            txtTieLegsX.TabIndex = 9;
            txtTieLegsX.Text = "2";
            txtTieLegsX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTieLegsX
            // 
            lblTieLegsX.AutoSize = true;
            lblTieLegsX.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblTieLegsX.Location = new System.Drawing.Point(11, 122);
            lblTieLegsX.Name = "lblTieLegsX";
            lblTieLegsX.Size = new System.Drawing.Size(100, 15);
            lblTieLegsX.TabIndex = 8;
            lblTieLegsX.Text = "Legs along width:";
            // 
            // cboTieBarSize
            // 
            cboTieBarSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboTieBarSize.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            cboTieBarSize.Location = new System.Drawing.Point(195, 94);
            cboTieBarSize.Name = "cboTieBarSize";
            cboTieBarSize.Size = new System.Drawing.Size(60, 21);
            cboTieBarSize.TabIndex = 7;
            // 
            // lblTieBarSize
            // 
            lblTieBarSize.AutoSize = true;
            lblTieBarSize.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblTieBarSize.Location = new System.Drawing.Point(11, 98);
            lblTieBarSize.Name = "lblTieBarSize";
            lblTieBarSize.Size = new System.Drawing.Size(99, 15);
            lblTieBarSize.TabIndex = 6;
            lblTieBarSize.Text = "Tie Bar Dia (mm):";
            // 
            // txtBarsHeight
            // 
            txtBarsHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtBarsHeight.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtBarsHeight.Location = new System.Drawing.Point(195, 71);
            txtBarsHeight.Name = "txtBarsHeight";
            txtBarsHeight.Size = new System.Drawing.Size(60, 23);
            txtBarsHeight.TabIndex = 5;
            txtBarsHeight.Text = "3";
            txtBarsHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBarsHeight
            // 
            lblBarsHeight.AutoSize = true;
            lblBarsHeight.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblBarsHeight.Location = new System.Drawing.Point(11, 74);
            lblBarsHeight.Name = "lblBarsHeight";
            lblBarsHeight.Size = new System.Drawing.Size(127, 15);
            lblBarsHeight.TabIndex = 4;
            lblBarsHeight.Text = "Bars along height (nh):";
            // 
            // txtBarsWidth
            // 
            txtBarsWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtBarsWidth.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtBarsWidth.Location = new System.Drawing.Point(195, 45);
            txtBarsWidth.Name = "txtBarsWidth";
            txtBarsWidth.Size = new System.Drawing.Size(60, 23);
            txtBarsWidth.TabIndex = 3;
            txtBarsWidth.Text = "3";
            txtBarsWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBarsWidth
            // 
            lblBarsWidth.AutoSize = true;
            lblBarsWidth.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblBarsWidth.Location = new System.Drawing.Point(11, 48);
            lblBarsWidth.Name = "lblBarsWidth";
            lblBarsWidth.Size = new System.Drawing.Size(123, 15);
            lblBarsWidth.TabIndex = 2;
            lblBarsWidth.Text = "Bars along width (nb):";
            // 
            // cboMainBarSize
            // 
            cboMainBarSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboMainBarSize.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            cboMainBarSize.Location = new System.Drawing.Point(195, 18);
            cboMainBarSize.Name = "cboMainBarSize";
            cboMainBarSize.Size = new System.Drawing.Size(60, 21);
            cboMainBarSize.TabIndex = 1;
            // 
            // lblMainBarSize
            // 
            lblMainBarSize.AutoSize = true;
            lblMainBarSize.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblMainBarSize.Location = new System.Drawing.Point(11, 22);
            lblMainBarSize.Name = "lblMainBarSize";
            lblMainBarSize.Size = new System.Drawing.Size(110, 15);
            lblMainBarSize.TabIndex = 0;
            lblMainBarSize.Text = "Main Bar Dia (mm):";
            // 
            // groupBoxMaterials
            // 
            groupBoxMaterials.Controls.Add(txtFy);
            groupBoxMaterials.Controls.Add(lblFy);
            groupBoxMaterials.Controls.Add(txtFc);
            groupBoxMaterials.Controls.Add(lblFc);
            groupBoxMaterials.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxMaterials.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBoxMaterials.Location = new System.Drawing.Point(4, 99);
            groupBoxMaterials.Name = "groupBoxMaterials";
            groupBoxMaterials.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            groupBoxMaterials.Size = new System.Drawing.Size(359, 72);
            groupBoxMaterials.TabIndex = 1;
            groupBoxMaterials.TabStop = false;
            groupBoxMaterials.Text = "Materials";
            // 
            // txtFy
            // 
            txtFy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtFy.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtFy.Location = new System.Drawing.Point(195, 43);
            txtFy.Name = "txtFy";
            txtFy.Size = new System.Drawing.Size(60, 23);
            txtFy.TabIndex = 3;
            txtFy.Text = "420";
            txtFy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFy
            // 
            lblFy.AutoSize = true;
            lblFy.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblFy.Location = new System.Drawing.Point(11, 46);
            lblFy.Name = "lblFy";
            lblFy.Size = new System.Drawing.Size(55, 15);
            lblFy.TabIndex = 2;
            lblFy.Text = "fy (MPa):";
            // 
            // txtFc
            // 
            txtFc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtFc.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtFc.Location = new System.Drawing.Point(195, 19);
            txtFc.Name = "txtFc";
            txtFc.Size = new System.Drawing.Size(60, 23);
            txtFc.TabIndex = 1;
            txtFc.Text = "28";
            txtFc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblFc
            // 
            lblFc.AutoSize = true;
            lblFc.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblFc.Location = new System.Drawing.Point(11, 22);
            lblFc.Name = "lblFc";
            lblFc.Size = new System.Drawing.Size(58, 15);
            lblFc.TabIndex = 0;
            lblFc.Text = "f'c (MPa):";
            // 
            // groupBoxGeometry
            // 
            groupBoxGeometry.Controls.Add(txtCover);
            groupBoxGeometry.Controls.Add(lblCover);
            groupBoxGeometry.Controls.Add(txtHeight);
            groupBoxGeometry.Controls.Add(lblHeight);
            groupBoxGeometry.Controls.Add(txtWidth);
            groupBoxGeometry.Controls.Add(lblWidth);
            groupBoxGeometry.Dock = System.Windows.Forms.DockStyle.Top;
            groupBoxGeometry.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBoxGeometry.Location = new System.Drawing.Point(4, 4);
            groupBoxGeometry.Name = "groupBoxGeometry";
            groupBoxGeometry.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            groupBoxGeometry.Size = new System.Drawing.Size(359, 95);
            groupBoxGeometry.TabIndex = 0;
            groupBoxGeometry.TabStop = false;
            groupBoxGeometry.Text = "Geometry";
            // 
            // txtCover
            // 
            txtCover.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtCover.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtCover.Location = new System.Drawing.Point(195, 67);
            txtCover.Name = "txtCover";
            txtCover.Size = new System.Drawing.Size(60, 23);
            txtCover.TabIndex = 5;
            txtCover.Text = "40";
            txtCover.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCover
            // 
            lblCover.AutoSize = true;
            lblCover.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblCover.Location = new System.Drawing.Point(11, 70);
            lblCover.Name = "lblCover";
            lblCover.Size = new System.Drawing.Size(119, 15);
            lblCover.TabIndex = 4;
            lblCover.Text = "Clear Cover cc (mm):";
            // 
            // txtHeight
            // 
            txtHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtHeight.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtHeight.Location = new System.Drawing.Point(195, 43);
            txtHeight.Name = "txtHeight";
            txtHeight.Size = new System.Drawing.Size(60, 23);
            txtHeight.TabIndex = 3;
            txtHeight.Text = "500";
            txtHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblHeight
            // 
            lblHeight.AutoSize = true;
            lblHeight.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblHeight.Location = new System.Drawing.Point(11, 46);
            lblHeight.Name = "lblHeight";
            lblHeight.Size = new System.Drawing.Size(89, 15);
            lblHeight.TabIndex = 2;
            lblHeight.Text = "Height h (mm):";
            // 
            // txtWidth
            // 
            txtWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtWidth.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            txtWidth.Location = new System.Drawing.Point(195, 19);
            txtWidth.Name = "txtWidth";
            txtWidth.Size = new System.Drawing.Size(60, 23);
            txtWidth.TabIndex = 1;
            txtWidth.Text = "400";
            txtWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblWidth
            // 
            lblWidth.AutoSize = true;
            lblWidth.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            lblWidth.Location = new System.Drawing.Point(11, 22);
            lblWidth.Name = "lblWidth";
            lblWidth.Size = new System.Drawing.Size(85, 15);
            lblWidth.TabIndex = 0;
            lblWidth.Text = "Width b (mm):";
            // 
            // panelVisualization
            // 
            panelVisualization.ColumnCount = 2;
            panelVisualization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            panelVisualization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            panelVisualization.Controls.Add(groupBoxCrossSection, 0, 0);
            panelVisualization.Controls.Add(panelDiagrams, 1, 0);
            panelVisualization.Dock = System.Windows.Forms.DockStyle.Fill;
            panelVisualization.Location = new System.Drawing.Point(393, 3);
            panelVisualization.Name = "panelVisualization";
            panelVisualization.RowCount = 1;
            panelVisualization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panelVisualization.Size = new System.Drawing.Size(704, 452);
            panelVisualization.TabIndex = 1;
            // 
            // groupBoxCrossSection
            // 
            groupBoxCrossSection.Controls.Add(pnlCrossSection);
            groupBoxCrossSection.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxCrossSection.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBoxCrossSection.Location = new System.Drawing.Point(3, 3);
            groupBoxCrossSection.Name = "groupBoxCrossSection";
            groupBoxCrossSection.Size = new System.Drawing.Size(346, 446);
            groupBoxCrossSection.TabIndex = 1;
            groupBoxCrossSection.TabStop = false;
            groupBoxCrossSection.Text = "Cross Section";
            // 
            // pnlCrossSection
            // 
            pnlCrossSection.BackColor = System.Drawing.Color.White;
            pnlCrossSection.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlCrossSection.Location = new System.Drawing.Point(3, 19);
            pnlCrossSection.Name = "pnlCrossSection";
            pnlCrossSection.Size = new System.Drawing.Size(340, 424);
            pnlCrossSection.TabIndex = 0;
            // 
            // panelDiagrams
            // 
            panelDiagrams.ColumnCount = 1;
            panelDiagrams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panelDiagrams.Controls.Add(groupBoxPMDiagram, 0, 0);
            panelDiagrams.Controls.Add(groupBox3DSurface, 0, 1);
            panelDiagrams.Dock = System.Windows.Forms.DockStyle.Fill;
            panelDiagrams.Location = new System.Drawing.Point(352, 0);
            panelDiagrams.Margin = new System.Windows.Forms.Padding(0);
            panelDiagrams.Name = "panelDiagrams";
            panelDiagrams.RowCount = 2;
            panelDiagrams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            panelDiagrams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            panelDiagrams.Size = new System.Drawing.Size(352, 452);
            panelDiagrams.TabIndex = 1;
            // 
            // groupBoxPMDiagram
            // 
            groupBoxPMDiagram.Controls.Add(pnlPMDiagram);
            groupBoxPMDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxPMDiagram.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBoxPMDiagram.Location = new System.Drawing.Point(3, 3);
            groupBoxPMDiagram.Name = "groupBoxPMDiagram";
            groupBoxPMDiagram.Size = new System.Drawing.Size(346, 220);
            groupBoxPMDiagram.TabIndex = 0;
            groupBoxPMDiagram.TabStop = false;
            groupBoxPMDiagram.Text = "P-M Diagram (2D)";
            // 
            // pnlPMDiagram
            // 
            pnlPMDiagram.BackColor = System.Drawing.Color.White;
            pnlPMDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlPMDiagram.Location = new System.Drawing.Point(3, 19);
            pnlPMDiagram.Name = "pnlPMDiagram";
            pnlPMDiagram.Size = new System.Drawing.Size(340, 198);
            pnlPMDiagram.TabIndex = 0;
            // 
            // groupBox3DSurface
            // 
            groupBox3DSurface.Controls.Add(pnl3DDiagram);
            groupBox3DSurface.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox3DSurface.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBox3DSurface.Location = new System.Drawing.Point(3, 229);
            groupBox3DSurface.Name = "groupBox3DSurface";
            groupBox3DSurface.Size = new System.Drawing.Size(346, 220);
            groupBox3DSurface.TabIndex = 1;
            groupBox3DSurface.TabStop = false;
            groupBox3DSurface.Text = "3D Interaction Surface";
            // 
            // pnl3DDiagram
            // 
            pnl3DDiagram.BackColor = System.Drawing.Color.White;
            pnl3DDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            pnl3DDiagram.Location = new System.Drawing.Point(3, 19);
            pnl3DDiagram.Name = "pnl3DDiagram";
            pnl3DDiagram.Size = new System.Drawing.Size(340, 198);
            pnl3DDiagram.TabIndex = 0;
            // 
            // groupBoxResults
            // 
            tableLayoutMain.SetColumnSpan(groupBoxResults, 2);
            groupBoxResults.Controls.Add(txtResults);
            groupBoxResults.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxResults.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            groupBoxResults.Location = new System.Drawing.Point(3, 461);
            groupBoxResults.Name = "groupBoxResults";
            groupBoxResults.Size = new System.Drawing.Size(1094, 214);
            groupBoxResults.TabIndex = 2;
            groupBoxResults.TabStop = false;
            groupBoxResults.Text = "Calculation Results";
            // 
            // txtResults
            // 
            txtResults.BackColor = System.Drawing.Color.FromArgb(30, 36, 48);
            txtResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtResults.Dock = System.Windows.Forms.DockStyle.Fill;
            txtResults.Font = new System.Drawing.Font("Consolas", 9F);
            txtResults.ForeColor = System.Drawing.Color.FromArgb(220, 225, 232);
            txtResults.Location = new System.Drawing.Point(3, 19);
            txtResults.Name = "txtResults";
            txtResults.ReadOnly = true;
            txtResults.Size = new System.Drawing.Size(1088, 192);
            txtResults.TabIndex = 0;
            txtResults.Text = "";
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel1, toolStripStatusRight });
            statusStrip1.Location = new System.Drawing.Point(0, 678);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1100, 22);
            statusStrip1.TabIndex = 1;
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
            toolStripStatusRight.Size = new System.Drawing.Size(1046, 17);
            toolStripStatusRight.Spring = true;
            toolStripStatusRight.Text = "ACI 318-25";
            toolStripStatusRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ColumnDesign
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 700);
            Controls.Add(tableLayoutMain);
            Controls.Add(statusStrip1);
            Name = "ColumnDesign";
            Text = "Column Design - ACI 318-25";
            tableLayoutMain.ResumeLayout(false);
            panelInputs.ResumeLayout(false);
            panelButtons.ResumeLayout(false);
            groupBoxSlenderness.ResumeLayout(false);
            groupBoxSlenderness.PerformLayout();
            groupBoxLoads.ResumeLayout(false);
            groupBoxLoads.PerformLayout();
            groupBoxReinforcement.ResumeLayout(false);
            groupBoxReinforcement.PerformLayout();
            groupBoxMaterials.ResumeLayout(false);
            groupBoxMaterials.PerformLayout();
            groupBoxGeometry.ResumeLayout(false);
            groupBoxGeometry.PerformLayout();
            panelVisualization.ResumeLayout(false);
            groupBoxCrossSection.ResumeLayout(false);
            panelDiagrams.ResumeLayout(false);
            groupBoxPMDiagram.ResumeLayout(false);
            groupBox3DSurface.ResumeLayout(false);
            groupBoxResults.ResumeLayout(false);
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
