namespace torteZa
{
    partial class LoadCombinationsEnvelopeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadCombinationsEnvelopeForm));
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutHeader = new System.Windows.Forms.TableLayoutPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblSelectModel = new System.Windows.Forms.Label();
            this.cmbEtabsModel = new System.Windows.Forms.ComboBox();
            this.btnRefreshModels = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.tableLayoutContent = new System.Windows.Forms.TableLayoutPanel();
            this.groupAvailable = new System.Windows.Forms.GroupBox();
            this.listAvailableCombinations = new System.Windows.Forms.ListBox();
            this.panelMoveButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.groupSelected = new System.Windows.Forms.GroupBox();
            this.listSelectedCombinations = new System.Windows.Forms.ListBox();
            this.tableLayoutFooter = new System.Windows.Forms.TableLayoutPanel();
            this.lblEnvelopeName = new System.Windows.Forms.Label();
            this.txtEnvelopeName = new System.Windows.Forms.TextBox();
            this.flowFooterButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCreateEnvelope = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tableLayoutMain.SuspendLayout();
            this.tableLayoutHeader.SuspendLayout();
            this.tableLayoutContent.SuspendLayout();
            this.groupAvailable.SuspendLayout();
            this.panelMoveButtons.SuspendLayout();
            this.groupSelected.SuspendLayout();
            this.tableLayoutFooter.SuspendLayout();
            this.flowFooterButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutMain
            // 
            resources.ApplyResources(this.tableLayoutMain, "tableLayoutMain");
            this.tableLayoutMain.Controls.Add(this.tableLayoutHeader, 0, 0);
            this.tableLayoutMain.Controls.Add(this.tableLayoutContent, 0, 1);
            this.tableLayoutMain.Controls.Add(this.tableLayoutFooter, 0, 2);
            this.tableLayoutMain.Name = "tableLayoutMain";
            // 
            // tableLayoutHeader
            // 
            resources.ApplyResources(this.tableLayoutHeader, "tableLayoutHeader");
            this.tableLayoutHeader.Controls.Add(this.lblStatus, 0, 0);
            this.tableLayoutHeader.Controls.Add(this.lblSelectModel, 0, 1);
            this.tableLayoutHeader.Controls.Add(this.cmbEtabsModel, 1, 1);
            this.tableLayoutHeader.Controls.Add(this.btnRefreshModels, 2, 1);
            this.tableLayoutHeader.Controls.Add(this.btnConnect, 3, 1);
            this.tableLayoutHeader.Controls.Add(this.btnImport, 4, 1);
            this.tableLayoutHeader.Name = "tableLayoutHeader";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.tableLayoutHeader.SetColumnSpan(this.lblStatus, 5);
            this.lblStatus.Name = "lblStatus";
            // 
            // lblSelectModel
            // 
            resources.ApplyResources(this.lblSelectModel, "lblSelectModel");
            this.lblSelectModel.Name = "lblSelectModel";
            // 
            // cmbEtabsModel
            // 
            resources.ApplyResources(this.cmbEtabsModel, "cmbEtabsModel");
            this.cmbEtabsModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEtabsModel.FormattingEnabled = true;
            this.cmbEtabsModel.Name = "cmbEtabsModel";
            this.cmbEtabsModel.DropDown += new System.EventHandler(this.cmbEtabsModel_DropDown);
            // 
            // btnRefreshModels
            // 
            resources.ApplyResources(this.btnRefreshModels, "btnRefreshModels");
            this.btnRefreshModels.Name = "btnRefreshModels";
            this.btnRefreshModels.UseVisualStyleBackColor = true;
            this.btnRefreshModels.Click += new System.EventHandler(this.btnRefreshModels_Click);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // tableLayoutContent
            // 
            resources.ApplyResources(this.tableLayoutContent, "tableLayoutContent");
            this.tableLayoutContent.Controls.Add(this.groupAvailable, 0, 0);
            this.tableLayoutContent.Controls.Add(this.panelMoveButtons, 1, 0);
            this.tableLayoutContent.Controls.Add(this.groupSelected, 2, 0);
            this.tableLayoutContent.Name = "tableLayoutContent";
            // 
            // groupAvailable
            // 
            resources.ApplyResources(this.groupAvailable, "groupAvailable");
            this.groupAvailable.Controls.Add(this.listAvailableCombinations);
            this.groupAvailable.Name = "groupAvailable";
            this.groupAvailable.TabStop = false;
            // 
            // listAvailableCombinations
            // 
            resources.ApplyResources(this.listAvailableCombinations, "listAvailableCombinations");
            this.listAvailableCombinations.FormattingEnabled = true;
            this.listAvailableCombinations.Name = "listAvailableCombinations";
            this.listAvailableCombinations.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // panelMoveButtons
            // 
            resources.ApplyResources(this.panelMoveButtons, "panelMoveButtons");
            this.panelMoveButtons.Controls.Add(this.btnAdd);
            this.panelMoveButtons.Controls.Add(this.btnRemove);
            this.panelMoveButtons.Name = "panelMoveButtons";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // groupSelected
            // 
            resources.ApplyResources(this.groupSelected, "groupSelected");
            this.groupSelected.Controls.Add(this.listSelectedCombinations);
            this.groupSelected.Name = "groupSelected";
            this.groupSelected.TabStop = false;
            // 
            // listSelectedCombinations
            // 
            resources.ApplyResources(this.listSelectedCombinations, "listSelectedCombinations");
            this.listSelectedCombinations.FormattingEnabled = true;
            this.listSelectedCombinations.Name = "listSelectedCombinations";
            this.listSelectedCombinations.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // tableLayoutFooter
            // 
            resources.ApplyResources(this.tableLayoutFooter, "tableLayoutFooter");
            this.tableLayoutFooter.Controls.Add(this.lblEnvelopeName, 0, 0);
            this.tableLayoutFooter.Controls.Add(this.txtEnvelopeName, 1, 0);
            this.tableLayoutFooter.Controls.Add(this.flowFooterButtons, 2, 0);
            this.tableLayoutFooter.Name = "tableLayoutFooter";
            // 
            // lblEnvelopeName
            // 
            resources.ApplyResources(this.lblEnvelopeName, "lblEnvelopeName");
            this.lblEnvelopeName.Name = "lblEnvelopeName";
            // 
            // txtEnvelopeName
            // 
            resources.ApplyResources(this.txtEnvelopeName, "txtEnvelopeName");
            this.txtEnvelopeName.Name = "txtEnvelopeName";
            // 
            // flowFooterButtons
            // 
            resources.ApplyResources(this.flowFooterButtons, "flowFooterButtons");
            this.flowFooterButtons.Controls.Add(this.btnCreateEnvelope);
            this.flowFooterButtons.Controls.Add(this.btnClear);
            this.flowFooterButtons.Name = "flowFooterButtons";
            // 
            // btnCreateEnvelope
            // 
            resources.ApplyResources(this.btnCreateEnvelope, "btnCreateEnvelope");
            this.btnCreateEnvelope.Name = "btnCreateEnvelope";
            this.btnCreateEnvelope.UseVisualStyleBackColor = true;
            this.btnCreateEnvelope.Click += new System.EventHandler(this.btnCreateEnvelope_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // LoadCombinationsEnvelopeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutMain);
            this.Name = "LoadCombinationsEnvelopeForm";
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            this.tableLayoutHeader.ResumeLayout(false);
            this.tableLayoutHeader.PerformLayout();
            this.tableLayoutContent.ResumeLayout(false);
            this.tableLayoutContent.PerformLayout();
            this.groupAvailable.ResumeLayout(false);
            this.panelMoveButtons.ResumeLayout(false);
            this.groupSelected.ResumeLayout(false);
            this.tableLayoutFooter.ResumeLayout(false);
            this.tableLayoutFooter.PerformLayout();
            this.flowFooterButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutHeader;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblSelectModel;
        private System.Windows.Forms.ComboBox cmbEtabsModel;
        private System.Windows.Forms.Button btnRefreshModels;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutContent;
        private System.Windows.Forms.GroupBox groupAvailable;
        private System.Windows.Forms.ListBox listAvailableCombinations;
        private System.Windows.Forms.FlowLayoutPanel panelMoveButtons;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.GroupBox groupSelected;
        private System.Windows.Forms.ListBox listSelectedCombinations;
        private System.Windows.Forms.TableLayoutPanel tableLayoutFooter;
        private System.Windows.Forms.Label lblEnvelopeName;
        private System.Windows.Forms.TextBox txtEnvelopeName;
        private System.Windows.Forms.FlowLayoutPanel flowFooterButtons;
        private System.Windows.Forms.Button btnCreateEnvelope;
        private System.Windows.Forms.Button btnClear;
    }
}
