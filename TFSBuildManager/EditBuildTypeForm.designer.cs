namespace TFSBuildManager
{
    partial class EditBuildTypeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.tcEditBuildType = new System.Windows.Forms.TabControl();
            this.tpProperties = new System.Windows.Forms.TabPage();
            this.txtWorkItemFieldValues = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtErrorWarningLogText = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBuildLogText = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtWorkItemDescription = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtWorkItemTitle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkUpdateAssociatedWorkItems = new System.Windows.Forms.CheckBox();
            this.cmbRunCodeAnalysis = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkRunTests = new System.Windows.Forms.CheckBox();
            this.txtDropLocation = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBuildDirectory = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBuildMachine = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tpBuildItems = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.btnBrowseTestFile = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRemoveTestList = new System.Windows.Forms.Button();
            this.btnAddTestList = new System.Windows.Forms.Button();
            this.lvTestListsToRun = new System.Windows.Forms.ListView();
            this.chTestList = new System.Windows.Forms.ColumnHeader();
            this.txtTestFile = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnEditConfiguration = new System.Windows.Forms.Button();
            this.btnRemoveConfiguration = new System.Windows.Forms.Button();
            this.btnAddConfiguration = new System.Windows.Forms.Button();
            this.lvConfigurationToBuild = new System.Windows.Forms.ListView();
            this.chFlavor = new System.Windows.Forms.ColumnHeader();
            this.chPlatform = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnRemoveSolution = new System.Windows.Forms.Button();
            this.btnAddSolution = new System.Windows.Forms.Button();
            this.lvSolutionsToBuild = new System.Windows.Forms.ListView();
            this.chSolution = new System.Windows.Forms.ColumnHeader();
            this.tpAdvancedProperties = new System.Windows.Forms.TabPage();
            this.chkSkipWorkItemCreation = new System.Windows.Forms.CheckBox();
            this.chkRecursiveGet = new System.Windows.Forms.CheckBox();
            this.chkForceGet = new System.Windows.Forms.CheckBox();
            this.txtLabelQueryScope = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chkSkipDropBuild = new System.Windows.Forms.CheckBox();
            this.chkSkipGet = new System.Windows.Forms.CheckBox();
            this.chkSkipLabel = new System.Windows.Forms.CheckBox();
            this.chkSkipInitializeWorkspace = new System.Windows.Forms.CheckBox();
            this.chkSkipPostBuild = new System.Windows.Forms.CheckBox();
            this.chkSkipClean = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tcEditBuildType.SuspendLayout();
            this.tpProperties.SuspendLayout();
            this.tpBuildItems.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tpAdvancedProperties.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcEditBuildType
            // 
            this.tcEditBuildType.Controls.Add(this.tpProperties);
            this.tcEditBuildType.Controls.Add(this.tpBuildItems);
            this.tcEditBuildType.Controls.Add(this.tpAdvancedProperties);
            this.tcEditBuildType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcEditBuildType.Location = new System.Drawing.Point(0, 0);
            this.tcEditBuildType.Name = "tcEditBuildType";
            this.tcEditBuildType.SelectedIndex = 0;
            this.tcEditBuildType.Size = new System.Drawing.Size(621, 437);
            this.tcEditBuildType.TabIndex = 0;
            // 
            // tpProperties
            // 
            this.tpProperties.Controls.Add(this.txtWorkItemFieldValues);
            this.tpProperties.Controls.Add(this.label11);
            this.tpProperties.Controls.Add(this.txtErrorWarningLogText);
            this.tpProperties.Controls.Add(this.label9);
            this.tpProperties.Controls.Add(this.txtBuildLogText);
            this.tpProperties.Controls.Add(this.label8);
            this.tpProperties.Controls.Add(this.txtWorkItemDescription);
            this.tpProperties.Controls.Add(this.label7);
            this.tpProperties.Controls.Add(this.txtWorkItemTitle);
            this.tpProperties.Controls.Add(this.label6);
            this.tpProperties.Controls.Add(this.chkUpdateAssociatedWorkItems);
            this.tpProperties.Controls.Add(this.cmbRunCodeAnalysis);
            this.tpProperties.Controls.Add(this.label5);
            this.tpProperties.Controls.Add(this.chkRunTests);
            this.tpProperties.Controls.Add(this.txtDropLocation);
            this.tpProperties.Controls.Add(this.label4);
            this.tpProperties.Controls.Add(this.txtBuildDirectory);
            this.tpProperties.Controls.Add(this.label3);
            this.tpProperties.Controls.Add(this.txtBuildMachine);
            this.tpProperties.Controls.Add(this.label2);
            this.tpProperties.Controls.Add(this.txtDescription);
            this.tpProperties.Controls.Add(this.label1);
            this.tpProperties.Location = new System.Drawing.Point(4, 22);
            this.tpProperties.Name = "tpProperties";
            this.tpProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tpProperties.Size = new System.Drawing.Size(613, 411);
            this.tpProperties.TabIndex = 0;
            this.tpProperties.Text = "Properties";
            this.tpProperties.UseVisualStyleBackColor = true;
            // 
            // txtWorkItemFieldValues
            // 
            this.txtWorkItemFieldValues.Location = new System.Drawing.Point(136, 336);
            this.txtWorkItemFieldValues.Name = "txtWorkItemFieldValues";
            this.txtWorkItemFieldValues.Size = new System.Drawing.Size(462, 21);
            this.txtWorkItemFieldValues.TabIndex = 11;
            this.txtWorkItemFieldValues.TextChanged += new System.EventHandler(this.txtWorkItemFieldValues_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 336);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 13);
            this.label11.TabIndex = 41;
            this.label11.Text = "Work Item Field Values:";
            // 
            // txtErrorWarningLogText
            // 
            this.txtErrorWarningLogText.Location = new System.Drawing.Point(136, 312);
            this.txtErrorWarningLogText.Name = "txtErrorWarningLogText";
            this.txtErrorWarningLogText.Size = new System.Drawing.Size(462, 21);
            this.txtErrorWarningLogText.TabIndex = 10;
            this.txtErrorWarningLogText.TextChanged += new System.EventHandler(this.txtErrorWarningLogText_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 312);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(123, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "Error Warning Log Text:";
            // 
            // txtBuildLogText
            // 
            this.txtBuildLogText.Location = new System.Drawing.Point(136, 288);
            this.txtBuildLogText.Name = "txtBuildLogText";
            this.txtBuildLogText.Size = new System.Drawing.Size(462, 21);
            this.txtBuildLogText.TabIndex = 9;
            this.txtBuildLogText.TextChanged += new System.EventHandler(this.txtBuildLogText_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 288);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 37;
            this.label8.Text = "Build Log Text:";
            // 
            // txtWorkItemDescription
            // 
            this.txtWorkItemDescription.Location = new System.Drawing.Point(136, 264);
            this.txtWorkItemDescription.Name = "txtWorkItemDescription";
            this.txtWorkItemDescription.Size = new System.Drawing.Size(462, 21);
            this.txtWorkItemDescription.TabIndex = 8;
            this.txtWorkItemDescription.TextChanged += new System.EventHandler(this.txtWorkItemDescription_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 264);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(117, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Work Item Description:";
            // 
            // txtWorkItemTitle
            // 
            this.txtWorkItemTitle.Location = new System.Drawing.Point(136, 240);
            this.txtWorkItemTitle.Name = "txtWorkItemTitle";
            this.txtWorkItemTitle.Size = new System.Drawing.Size(462, 21);
            this.txtWorkItemTitle.TabIndex = 7;
            this.txtWorkItemTitle.TextChanged += new System.EventHandler(this.txtWorkItemTitle_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 240);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "Work Item Title:";
            // 
            // chkUpdateAssociatedWorkItems
            // 
            this.chkUpdateAssociatedWorkItems.AutoSize = true;
            this.chkUpdateAssociatedWorkItems.Location = new System.Drawing.Point(14, 216);
            this.chkUpdateAssociatedWorkItems.Name = "chkUpdateAssociatedWorkItems";
            this.chkUpdateAssociatedWorkItems.Size = new System.Drawing.Size(174, 17);
            this.chkUpdateAssociatedWorkItems.TabIndex = 6;
            this.chkUpdateAssociatedWorkItems.Text = "Update Associated Work Items";
            this.chkUpdateAssociatedWorkItems.UseVisualStyleBackColor = true;
            this.chkUpdateAssociatedWorkItems.CheckedChanged += new System.EventHandler(this.chkUpdateAssociatedWorkItems_CheckedChanged);
            // 
            // cmbRunCodeAnalysis
            // 
            this.cmbRunCodeAnalysis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunCodeAnalysis.FormattingEnabled = true;
            this.cmbRunCodeAnalysis.Items.AddRange(new object[] {
            "Default",
            "Always",
            "Never"});
            this.cmbRunCodeAnalysis.Location = new System.Drawing.Point(136, 192);
            this.cmbRunCodeAnalysis.Name = "cmbRunCodeAnalysis";
            this.cmbRunCodeAnalysis.Size = new System.Drawing.Size(134, 21);
            this.cmbRunCodeAnalysis.TabIndex = 5;
            this.cmbRunCodeAnalysis.SelectedValueChanged += new System.EventHandler(this.cmbRunCodeAnalysis_SelectedValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 192);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 30;
            this.label5.Text = "Run Code Analysis:";
            // 
            // chkRunTests
            // 
            this.chkRunTests.AutoSize = true;
            this.chkRunTests.Location = new System.Drawing.Point(14, 168);
            this.chkRunTests.Name = "chkRunTests";
            this.chkRunTests.Size = new System.Drawing.Size(74, 17);
            this.chkRunTests.TabIndex = 4;
            this.chkRunTests.Text = "Run Tests";
            this.chkRunTests.UseVisualStyleBackColor = true;
            this.chkRunTests.CheckedChanged += new System.EventHandler(this.chkRunTests_CheckedChanged);
            // 
            // txtDropLocation
            // 
            this.txtDropLocation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtDropLocation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtDropLocation.Location = new System.Drawing.Point(136, 144);
            this.txtDropLocation.Name = "txtDropLocation";
            this.txtDropLocation.Size = new System.Drawing.Size(462, 21);
            this.txtDropLocation.TabIndex = 3;
            this.txtDropLocation.TextChanged += new System.EventHandler(this.txtDropLocation_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 144);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "Drop Location:";
            // 
            // txtBuildDirectory
            // 
            this.txtBuildDirectory.Location = new System.Drawing.Point(136, 120);
            this.txtBuildDirectory.Name = "txtBuildDirectory";
            this.txtBuildDirectory.Size = new System.Drawing.Size(462, 21);
            this.txtBuildDirectory.TabIndex = 2;
            this.txtBuildDirectory.TextChanged += new System.EventHandler(this.txtBuildDirectory_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Build Directory:";
            // 
            // txtBuildMachine
            // 
            this.txtBuildMachine.Location = new System.Drawing.Point(136, 96);
            this.txtBuildMachine.Name = "txtBuildMachine";
            this.txtBuildMachine.Size = new System.Drawing.Size(174, 21);
            this.txtBuildMachine.TabIndex = 1;
            this.txtBuildMachine.TextChanged += new System.EventHandler(this.txtBuildMachine_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "Build Machine:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(14, 24);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(586, 64);
            this.txtDescription.TabIndex = 0;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Description:";
            // 
            // tpBuildItems
            // 
            this.tpBuildItems.Controls.Add(this.label10);
            this.tpBuildItems.Controls.Add(this.btnBrowseTestFile);
            this.tpBuildItems.Controls.Add(this.groupBox1);
            this.tpBuildItems.Controls.Add(this.txtTestFile);
            this.tpBuildItems.Controls.Add(this.groupBox3);
            this.tpBuildItems.Controls.Add(this.groupBox2);
            this.tpBuildItems.Location = new System.Drawing.Point(4, 22);
            this.tpBuildItems.Name = "tpBuildItems";
            this.tpBuildItems.Padding = new System.Windows.Forms.Padding(3);
            this.tpBuildItems.Size = new System.Drawing.Size(613, 411);
            this.tpBuildItems.TabIndex = 1;
            this.tpBuildItems.Text = "Build Items";
            this.tpBuildItems.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 264);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 13);
            this.label10.TabIndex = 35;
            this.label10.Text = "Tests File:";
            // 
            // btnBrowseTestFile
            // 
            this.btnBrowseTestFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseTestFile.Image = global::TFSBuildManager.Properties.Resources.folder_page;
            this.btnBrowseTestFile.Location = new System.Drawing.Point(568, 264);
            this.btnBrowseTestFile.Name = "btnBrowseTestFile";
            this.btnBrowseTestFile.Size = new System.Drawing.Size(21, 21);
            this.btnBrowseTestFile.TabIndex = 33;
            this.btnBrowseTestFile.UseVisualStyleBackColor = true;
            this.btnBrowseTestFile.Click += new System.EventHandler(this.btnBrowseTestFile_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRemoveTestList);
            this.groupBox1.Controls.Add(this.btnAddTestList);
            this.groupBox1.Controls.Add(this.lvTestListsToRun);
            this.groupBox1.Location = new System.Drawing.Point(10, 288);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(592, 112);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Test Lists To Run";
            // 
            // btnRemoveTestList
            // 
            this.btnRemoveTestList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveTestList.Enabled = false;
            this.btnRemoveTestList.Image = global::TFSBuildManager.Properties.Resources.delete;
            this.btnRemoveTestList.Location = new System.Drawing.Point(560, 47);
            this.btnRemoveTestList.Name = "btnRemoveTestList";
            this.btnRemoveTestList.Size = new System.Drawing.Size(21, 21);
            this.btnRemoveTestList.TabIndex = 3;
            this.btnRemoveTestList.UseVisualStyleBackColor = true;
            this.btnRemoveTestList.Click += new System.EventHandler(this.btnRemoveTestList_Click);
            // 
            // btnAddTestList
            // 
            this.btnAddTestList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddTestList.Image = global::TFSBuildManager.Properties.Resources.add;
            this.btnAddTestList.Location = new System.Drawing.Point(560, 24);
            this.btnAddTestList.Name = "btnAddTestList";
            this.btnAddTestList.Size = new System.Drawing.Size(21, 21);
            this.btnAddTestList.TabIndex = 1;
            this.btnAddTestList.UseVisualStyleBackColor = true;
            this.btnAddTestList.Click += new System.EventHandler(this.btnAddTestList_Click);
            // 
            // lvTestListsToRun
            // 
            this.lvTestListsToRun.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvTestListsToRun.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTestList});
            this.lvTestListsToRun.FullRowSelect = true;
            this.lvTestListsToRun.Location = new System.Drawing.Point(13, 24);
            this.lvTestListsToRun.Name = "lvTestListsToRun";
            this.lvTestListsToRun.Size = new System.Drawing.Size(547, 76);
            this.lvTestListsToRun.TabIndex = 0;
            this.lvTestListsToRun.UseCompatibleStateImageBehavior = false;
            this.lvTestListsToRun.View = System.Windows.Forms.View.Details;
            this.lvTestListsToRun.SelectedIndexChanged += new System.EventHandler(this.lvTestListsToRun_SelectedIndexChanged);
            // 
            // chTestList
            // 
            this.chTestList.Text = "Test List";
            this.chTestList.Width = 529;
            // 
            // txtTestFile
            // 
            this.txtTestFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtTestFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtTestFile.Location = new System.Drawing.Point(64, 264);
            this.txtTestFile.Name = "txtTestFile";
            this.txtTestFile.Size = new System.Drawing.Size(504, 21);
            this.txtTestFile.TabIndex = 30;
            this.txtTestFile.TextChanged += new System.EventHandler(this.txtTestFile_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnEditConfiguration);
            this.groupBox3.Controls.Add(this.btnRemoveConfiguration);
            this.groupBox3.Controls.Add(this.btnAddConfiguration);
            this.groupBox3.Controls.Add(this.lvConfigurationToBuild);
            this.groupBox3.Location = new System.Drawing.Point(8, 136);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(592, 120);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Configurations To Build";
            // 
            // btnEditConfiguration
            // 
            this.btnEditConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditConfiguration.Enabled = false;
            this.btnEditConfiguration.Image = global::TFSBuildManager.Properties.Resources.table_edit;
            this.btnEditConfiguration.Location = new System.Drawing.Point(560, 70);
            this.btnEditConfiguration.Name = "btnEditConfiguration";
            this.btnEditConfiguration.Size = new System.Drawing.Size(21, 21);
            this.btnEditConfiguration.TabIndex = 4;
            this.btnEditConfiguration.UseVisualStyleBackColor = true;
            this.btnEditConfiguration.Click += new System.EventHandler(this.btnEditConfiguration_Click);
            // 
            // btnRemoveConfiguration
            // 
            this.btnRemoveConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveConfiguration.Enabled = false;
            this.btnRemoveConfiguration.Image = global::TFSBuildManager.Properties.Resources.delete;
            this.btnRemoveConfiguration.Location = new System.Drawing.Point(560, 47);
            this.btnRemoveConfiguration.Name = "btnRemoveConfiguration";
            this.btnRemoveConfiguration.Size = new System.Drawing.Size(21, 21);
            this.btnRemoveConfiguration.TabIndex = 2;
            this.btnRemoveConfiguration.UseVisualStyleBackColor = true;
            this.btnRemoveConfiguration.Click += new System.EventHandler(this.btnRemoveConfiguration_Click);
            // 
            // btnAddConfiguration
            // 
            this.btnAddConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddConfiguration.Image = global::TFSBuildManager.Properties.Resources.add;
            this.btnAddConfiguration.Location = new System.Drawing.Point(560, 24);
            this.btnAddConfiguration.Name = "btnAddConfiguration";
            this.btnAddConfiguration.Size = new System.Drawing.Size(21, 21);
            this.btnAddConfiguration.TabIndex = 1;
            this.btnAddConfiguration.UseVisualStyleBackColor = true;
            this.btnAddConfiguration.Click += new System.EventHandler(this.btnAddConfiguration_Click);
            // 
            // lvConfigurationToBuild
            // 
            this.lvConfigurationToBuild.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvConfigurationToBuild.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFlavor,
            this.chPlatform});
            this.lvConfigurationToBuild.FullRowSelect = true;
            this.lvConfigurationToBuild.Location = new System.Drawing.Point(13, 24);
            this.lvConfigurationToBuild.MultiSelect = false;
            this.lvConfigurationToBuild.Name = "lvConfigurationToBuild";
            this.lvConfigurationToBuild.Size = new System.Drawing.Size(547, 84);
            this.lvConfigurationToBuild.TabIndex = 0;
            this.lvConfigurationToBuild.UseCompatibleStateImageBehavior = false;
            this.lvConfigurationToBuild.View = System.Windows.Forms.View.Details;
            this.lvConfigurationToBuild.SelectedIndexChanged += new System.EventHandler(this.lvConfigurationToBuild_SelectedIndexChanged);
            // 
            // chFlavor
            // 
            this.chFlavor.Text = "Flavor";
            this.chFlavor.Width = 272;
            // 
            // chPlatform
            // 
            this.chPlatform.Text = "Platform";
            this.chPlatform.Width = 254;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnRemoveSolution);
            this.groupBox2.Controls.Add(this.btnAddSolution);
            this.groupBox2.Controls.Add(this.lvSolutionsToBuild);
            this.groupBox2.Location = new System.Drawing.Point(7, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(593, 120);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Solutions To Build";
            // 
            // btnRemoveSolution
            // 
            this.btnRemoveSolution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveSolution.Enabled = false;
            this.btnRemoveSolution.Image = global::TFSBuildManager.Properties.Resources.delete;
            this.btnRemoveSolution.Location = new System.Drawing.Point(560, 47);
            this.btnRemoveSolution.Name = "btnRemoveSolution";
            this.btnRemoveSolution.Size = new System.Drawing.Size(21, 21);
            this.btnRemoveSolution.TabIndex = 2;
            this.btnRemoveSolution.UseVisualStyleBackColor = true;
            this.btnRemoveSolution.Click += new System.EventHandler(this.btnRemoveSolution_Click);
            // 
            // btnAddSolution
            // 
            this.btnAddSolution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddSolution.Image = global::TFSBuildManager.Properties.Resources.add;
            this.btnAddSolution.Location = new System.Drawing.Point(560, 24);
            this.btnAddSolution.Name = "btnAddSolution";
            this.btnAddSolution.Size = new System.Drawing.Size(21, 21);
            this.btnAddSolution.TabIndex = 1;
            this.btnAddSolution.UseVisualStyleBackColor = true;
            this.btnAddSolution.Click += new System.EventHandler(this.btnAddSolution_Click);
            // 
            // lvSolutionsToBuild
            // 
            this.lvSolutionsToBuild.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSolutionsToBuild.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSolution});
            this.lvSolutionsToBuild.FullRowSelect = true;
            this.lvSolutionsToBuild.Location = new System.Drawing.Point(13, 24);
            this.lvSolutionsToBuild.MultiSelect = false;
            this.lvSolutionsToBuild.Name = "lvSolutionsToBuild";
            this.lvSolutionsToBuild.Size = new System.Drawing.Size(547, 84);
            this.lvSolutionsToBuild.TabIndex = 0;
            this.lvSolutionsToBuild.UseCompatibleStateImageBehavior = false;
            this.lvSolutionsToBuild.View = System.Windows.Forms.View.Details;
            this.lvSolutionsToBuild.SelectedIndexChanged += new System.EventHandler(this.lvSolutionsToBuild_SelectedIndexChanged);
            // 
            // chSolution
            // 
            this.chSolution.Text = "Solution";
            this.chSolution.Width = 528;
            // 
            // tpAdvancedProperties
            // 
            this.tpAdvancedProperties.Controls.Add(this.chkSkipWorkItemCreation);
            this.tpAdvancedProperties.Controls.Add(this.chkRecursiveGet);
            this.tpAdvancedProperties.Controls.Add(this.chkForceGet);
            this.tpAdvancedProperties.Controls.Add(this.txtLabelQueryScope);
            this.tpAdvancedProperties.Controls.Add(this.label12);
            this.tpAdvancedProperties.Controls.Add(this.chkSkipDropBuild);
            this.tpAdvancedProperties.Controls.Add(this.chkSkipGet);
            this.tpAdvancedProperties.Controls.Add(this.chkSkipLabel);
            this.tpAdvancedProperties.Controls.Add(this.chkSkipInitializeWorkspace);
            this.tpAdvancedProperties.Controls.Add(this.chkSkipPostBuild);
            this.tpAdvancedProperties.Controls.Add(this.chkSkipClean);
            this.tpAdvancedProperties.Location = new System.Drawing.Point(4, 22);
            this.tpAdvancedProperties.Name = "tpAdvancedProperties";
            this.tpAdvancedProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdvancedProperties.Size = new System.Drawing.Size(613, 411);
            this.tpAdvancedProperties.TabIndex = 2;
            this.tpAdvancedProperties.Text = "Advanced Properties";
            this.tpAdvancedProperties.UseVisualStyleBackColor = true;
            // 
            // chkSkipWorkItemCreation
            // 
            this.chkSkipWorkItemCreation.AutoSize = true;
            this.chkSkipWorkItemCreation.Location = new System.Drawing.Point(16, 160);
            this.chkSkipWorkItemCreation.Name = "chkSkipWorkItemCreation";
            this.chkSkipWorkItemCreation.Size = new System.Drawing.Size(142, 17);
            this.chkSkipWorkItemCreation.TabIndex = 6;
            this.chkSkipWorkItemCreation.Text = "Skip Work Item Creation";
            this.chkSkipWorkItemCreation.UseVisualStyleBackColor = true;
            this.chkSkipWorkItemCreation.CheckedChanged += new System.EventHandler(this.chkSkipWorkItemCreation_CheckedChanged);
            // 
            // chkRecursiveGet
            // 
            this.chkRecursiveGet.AutoSize = true;
            this.chkRecursiveGet.Location = new System.Drawing.Point(16, 232);
            this.chkRecursiveGet.Name = "chkRecursiveGet";
            this.chkRecursiveGet.Size = new System.Drawing.Size(93, 17);
            this.chkRecursiveGet.TabIndex = 9;
            this.chkRecursiveGet.Text = "Recursive Get";
            this.chkRecursiveGet.UseVisualStyleBackColor = true;
            this.chkRecursiveGet.CheckedChanged += new System.EventHandler(this.chkRecursiveGet_CheckedChanged);
            // 
            // chkForceGet
            // 
            this.chkForceGet.AutoSize = true;
            this.chkForceGet.Location = new System.Drawing.Point(16, 208);
            this.chkForceGet.Name = "chkForceGet";
            this.chkForceGet.Size = new System.Drawing.Size(73, 17);
            this.chkForceGet.TabIndex = 8;
            this.chkForceGet.Text = "Force Get";
            this.chkForceGet.UseVisualStyleBackColor = true;
            this.chkForceGet.CheckedChanged += new System.EventHandler(this.chkForceGet_CheckedChanged);
            // 
            // txtLabelQueryScope
            // 
            this.txtLabelQueryScope.Location = new System.Drawing.Point(120, 184);
            this.txtLabelQueryScope.Name = "txtLabelQueryScope";
            this.txtLabelQueryScope.Size = new System.Drawing.Size(256, 21);
            this.txtLabelQueryScope.TabIndex = 7;
            this.txtLabelQueryScope.TextChanged += new System.EventHandler(this.txtLabelQueryScope_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 184);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(101, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Label Query Scope:";
            // 
            // chkSkipDropBuild
            // 
            this.chkSkipDropBuild.AutoSize = true;
            this.chkSkipDropBuild.Location = new System.Drawing.Point(16, 136);
            this.chkSkipDropBuild.Name = "chkSkipDropBuild";
            this.chkSkipDropBuild.Size = new System.Drawing.Size(96, 17);
            this.chkSkipDropBuild.TabIndex = 5;
            this.chkSkipDropBuild.Text = "Skip Drop Build";
            this.chkSkipDropBuild.UseVisualStyleBackColor = true;
            this.chkSkipDropBuild.CheckedChanged += new System.EventHandler(this.chkSkipDropBuild_CheckedChanged);
            // 
            // chkSkipGet
            // 
            this.chkSkipGet.AutoSize = true;
            this.chkSkipGet.Location = new System.Drawing.Point(16, 40);
            this.chkSkipGet.Name = "chkSkipGet";
            this.chkSkipGet.Size = new System.Drawing.Size(65, 17);
            this.chkSkipGet.TabIndex = 1;
            this.chkSkipGet.Text = "Skip Get";
            this.chkSkipGet.UseVisualStyleBackColor = true;
            this.chkSkipGet.CheckedChanged += new System.EventHandler(this.chkSkipGet_CheckedChanged);
            // 
            // chkSkipLabel
            // 
            this.chkSkipLabel.AutoSize = true;
            this.chkSkipLabel.Location = new System.Drawing.Point(16, 64);
            this.chkSkipLabel.Name = "chkSkipLabel";
            this.chkSkipLabel.Size = new System.Drawing.Size(73, 17);
            this.chkSkipLabel.TabIndex = 2;
            this.chkSkipLabel.Text = "Skip Label";
            this.chkSkipLabel.UseVisualStyleBackColor = true;
            this.chkSkipLabel.CheckedChanged += new System.EventHandler(this.chkSkipLabel_CheckedChanged);
            // 
            // chkSkipInitializeWorkspace
            // 
            this.chkSkipInitializeWorkspace.AutoSize = true;
            this.chkSkipInitializeWorkspace.Location = new System.Drawing.Point(16, 88);
            this.chkSkipInitializeWorkspace.Name = "chkSkipInitializeWorkspace";
            this.chkSkipInitializeWorkspace.Size = new System.Drawing.Size(143, 17);
            this.chkSkipInitializeWorkspace.TabIndex = 3;
            this.chkSkipInitializeWorkspace.Text = "Skip Initialize Workspace";
            this.chkSkipInitializeWorkspace.UseVisualStyleBackColor = true;
            this.chkSkipInitializeWorkspace.CheckedChanged += new System.EventHandler(this.chkSkipInitializeWorkspace_CheckedChanged);
            // 
            // chkSkipPostBuild
            // 
            this.chkSkipPostBuild.AutoSize = true;
            this.chkSkipPostBuild.Location = new System.Drawing.Point(16, 112);
            this.chkSkipPostBuild.Name = "chkSkipPostBuild";
            this.chkSkipPostBuild.Size = new System.Drawing.Size(94, 17);
            this.chkSkipPostBuild.TabIndex = 4;
            this.chkSkipPostBuild.Text = "Skip Post Build";
            this.chkSkipPostBuild.UseVisualStyleBackColor = true;
            this.chkSkipPostBuild.CheckedChanged += new System.EventHandler(this.chkSkipPostBuild_CheckedChanged);
            // 
            // chkSkipClean
            // 
            this.chkSkipClean.AutoSize = true;
            this.chkSkipClean.Location = new System.Drawing.Point(16, 16);
            this.chkSkipClean.Name = "chkSkipClean";
            this.chkSkipClean.Size = new System.Drawing.Size(75, 17);
            this.chkSkipClean.TabIndex = 0;
            this.chkSkipClean.Text = "Skip Clean";
            this.chkSkipClean.UseVisualStyleBackColor = true;
            this.chkSkipClean.CheckedChanged += new System.EventHandler(this.chkSkipClean_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 437);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(621, 38);
            this.panel1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(543, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(463, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(72, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // EditBuildTypeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(621, 475);
            this.Controls.Add(this.tcEditBuildType);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditBuildTypeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Build Type: {0}";
            this.tcEditBuildType.ResumeLayout(false);
            this.tpProperties.ResumeLayout(false);
            this.tpProperties.PerformLayout();
            this.tpBuildItems.ResumeLayout(false);
            this.tpBuildItems.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tpAdvancedProperties.ResumeLayout(false);
            this.tpAdvancedProperties.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcEditBuildType;
        private System.Windows.Forms.TabPage tpProperties;
        private System.Windows.Forms.TextBox txtErrorWarningLogText;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtBuildLogText;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtWorkItemDescription;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtWorkItemTitle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkUpdateAssociatedWorkItems;
        private System.Windows.Forms.ComboBox cmbRunCodeAnalysis;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkRunTests;
        private System.Windows.Forms.TextBox txtDropLocation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBuildDirectory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBuildMachine;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tpBuildItems;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnRemoveConfiguration;
        private System.Windows.Forms.Button btnAddConfiguration;
        private System.Windows.Forms.ListView lvConfigurationToBuild;
        private System.Windows.Forms.ColumnHeader chFlavor;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnRemoveSolution;
        private System.Windows.Forms.Button btnAddSolution;
        private System.Windows.Forms.ListView lvSolutionsToBuild;
        private System.Windows.Forms.ColumnHeader chSolution;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtTestFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAddTestList;
        private System.Windows.Forms.ListView lvTestListsToRun;
        private System.Windows.Forms.ColumnHeader chTestList;
        private System.Windows.Forms.ColumnHeader chPlatform;
        private System.Windows.Forms.Button btnEditConfiguration;
        private System.Windows.Forms.Button btnBrowseTestFile;
        private System.Windows.Forms.Button btnRemoveTestList;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtWorkItemFieldValues;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tpAdvancedProperties;
        private System.Windows.Forms.CheckBox chkSkipGet;
        private System.Windows.Forms.CheckBox chkSkipLabel;
        private System.Windows.Forms.CheckBox chkSkipInitializeWorkspace;
        private System.Windows.Forms.CheckBox chkSkipPostBuild;
        private System.Windows.Forms.CheckBox chkSkipClean;
        private System.Windows.Forms.CheckBox chkSkipDropBuild;
        private System.Windows.Forms.TextBox txtLabelQueryScope;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkRecursiveGet;
        private System.Windows.Forms.CheckBox chkForceGet;
        private System.Windows.Forms.CheckBox chkSkipWorkItemCreation;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
