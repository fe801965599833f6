namespace TFSBuildManager
{
    partial class MainForm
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.groupByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noGroupingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buildQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.completionDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tvProjects = new System.Windows.Forms.TreeView();
            this.tcBuildTypes = new System.Windows.Forms.TabControl();
            this.menuStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupByToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1200, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // groupByToolStripMenuItem
            // 
            this.groupByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noGroupingToolStripMenuItem,
            this.buildStatusToolStripMenuItem,
            this.buildQualityToolStripMenuItem,
            this.completionDateToolStripMenuItem});
            this.groupByToolStripMenuItem.Name = "groupByToolStripMenuItem";
            this.groupByToolStripMenuItem.Text = "&Group By";
            // 
            // noGroupingToolStripMenuItem
            // 
            this.noGroupingToolStripMenuItem.Name = "noGroupingToolStripMenuItem";
            this.noGroupingToolStripMenuItem.Text = "&None";
            this.noGroupingToolStripMenuItem.Click += new System.EventHandler(this.noGroupingToolStripMenuItem_Click);
            // 
            // buildStatusToolStripMenuItem
            // 
            this.buildStatusToolStripMenuItem.Name = "buildStatusToolStripMenuItem";
            this.buildStatusToolStripMenuItem.Text = "Build &Status";
            this.buildStatusToolStripMenuItem.Click += new System.EventHandler(this.buildStatusToolStripMenuItem_Click);
            // 
            // buildQualityToolStripMenuItem
            // 
            this.buildQualityToolStripMenuItem.Name = "buildQualityToolStripMenuItem";
            this.buildQualityToolStripMenuItem.Text = "Build &Quality";
            this.buildQualityToolStripMenuItem.Click += new System.EventHandler(this.buildQualityToolStripMenuItem_Click);
            // 
            // completionDateToolStripMenuItem
            // 
            this.completionDateToolStripMenuItem.Name = "completionDateToolStripMenuItem";
            this.completionDateToolStripMenuItem.Text = "&Completion Date";
            this.completionDateToolStripMenuItem.Click += new System.EventHandler(this.completionDateToolStripMenuItem_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tvProjects);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tcBuildTypes);
            this.splitContainer.Size = new System.Drawing.Size(1200, 676);
            this.splitContainer.SplitterDistance = 220;
            this.splitContainer.TabIndex = 1;
            // 
            // tvProjects
            // 
            this.tvProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProjects.HideSelection = false;
            this.tvProjects.Location = new System.Drawing.Point(0, 0);
            this.tvProjects.Name = "tvProjects";
            this.tvProjects.Size = new System.Drawing.Size(220, 676);
            this.tvProjects.TabIndex = 0;
            this.tvProjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProjects_AfterSelect);
            // 
            // tcBuildTypes
            // 
            this.tcBuildTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcBuildTypes.Location = new System.Drawing.Point(0, 0);
            this.tcBuildTypes.Name = "tcBuildTypes";
            this.tcBuildTypes.SelectedIndex = 0;
            this.tcBuildTypes.Size = new System.Drawing.Size(976, 676);
            this.tcBuildTypes.TabIndex = 0;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TFSBuildManager - {0}";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem groupByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noGroupingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buildStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buildQualityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem completionDateToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView tvProjects;
        private System.Windows.Forms.TabControl tcBuildTypes;
    }
}
