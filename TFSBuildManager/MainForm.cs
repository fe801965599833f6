/*
 * Connects to the server passed in, fills a tree with each team project and, under it, an
 * all-build-types entry followed by that project's build type names, and opens a tab when a child
 * node is selected. The three wrappers are created once and handed to every tab, so all tabs share
 * one server connection and one workspace. Every tab page is given a single
 * BuildTypeTabControlItem as its first control, and both the tab lookup and SelectedTab cast
 * Controls[0] on that basis. Grouping menu items only forward to the selected tab, and closing the
 * window deletes the shared workspace.
 */
using System;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using TFSWrappers;

namespace TFSBuildManager
{
    /// <summary>
    /// The main window: the server's team projects and their build types in a tree, and a tab for
    /// each build type opened from it.
    /// </summary>
    public partial class MainForm : Form
    {
        private SourceControlWrapper sourceControlWrapper;
        private WorkspaceWrapper workspaceWrapper;
        private BuildStoreWrapper buildStoreWrapper;

        public MainForm(TeamFoundationServer tfs)
        {
            InitializeComponent();

            // The designer's title is used as a format string, and the server name fills its
            // placeholder.
            this.Text = string.Format(this.Text, tfs.Name);

            // One temporary workspace serves every tab; it is deleted when the window closes.
            sourceControlWrapper = new SourceControlWrapper(tfs);
            workspaceWrapper = new WorkspaceWrapper(tfs, sourceControlWrapper.CreateTempWorkspace().Name);
            buildStoreWrapper = new BuildStoreWrapper(tfs);

            foreach (string projectName in new ServerWrapper(tfs).GetProjectNames())
            {
                TreeNode projectNode = tvProjects.Nodes.Add(projectName);
                // This entry has a parent like any build type node, so selecting it opens a tab
                // whose build type name is the constant's text.
                projectNode.Nodes.Add(Constants.AllBuildTypes);
                foreach (string buildTypeName in buildStoreWrapper.GetBuildTypes(projectName))
                {
                    projectNode.Nodes.Add(buildTypeName);
                }
            }
            tvProjects.ExpandAll();
        }

        /// <summary>
        /// The tab of the build type shown now, or null when no tab is open.
        /// </summary>
        public BuildTypeTabControlItem SelectedTab
        {
            get
            {
                if (tcBuildTypes.SelectedTab == null)
                    return null;
                return (BuildTypeTabControlItem)tcBuildTypes.SelectedTab.Controls[0];
            }
        }

        /// <summary>
        /// Shows the tab of a build type node, opening it the first time.
        /// </summary>
        public void OpenBuildTypeTab(TreeNode buildTypeNode)
        {
            foreach (TabPage page in tcBuildTypes.TabPages)
            {
                // Tabs are matched by node reference, not by text, so equally named build types in
                // two projects get separate tabs.
                if (((BuildTypeTabControlItem)page.Controls[0]).TabTreeNode == buildTypeNode)
                {
                    tcBuildTypes.SelectedTab = page;
                    return;
                }
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                // Build type nodes sit directly under project nodes, so the parent's text is the
                // project name; the viewer paths come from user settings.
                BuildTypeTabControlItem tabItem = new BuildTypeTabControlItem(sourceControlWrapper, workspaceWrapper, buildStoreWrapper,
                    buildTypeNode.Parent.Text, buildTypeNode.Text, buildTypeNode,
                    Properties.Settings.Default.BuildTypeFileViewer, Properties.Settings.Default.LogFileViewer);
                tabItem.Dock = DockStyle.Fill;
                TabPage tabPage = new TabPage(tabItem.Title);
                tabPage.Controls.Add(tabItem);
                tcBuildTypes.TabPages.Add(tabPage);
                tcBuildTypes.SelectedTab = tabPage;
            }
            catch (Exception exc)
            {
                // If the tab control's constructor throws, no page has been added yet and only the
                // message is shown.
                MessageBox.Show("Error opening build type. " + exc.Message, "TFSBuildManager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and failure alike; the early return above happens before the
                // wait cursor is set.
                Cursor = Cursors.Default;
            }
        }

        private void tvProjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Project nodes have no tab; only their build type nodes open one.
            if (e.Node.Parent != null)
            {
                OpenBuildTypeTab(e.Node);
            }
        }

        private void GroupBy(BuildTypeGroupBy groupBy)
        {
            // Grouping choices do nothing while no tab is open.
            if (SelectedTab != null)
            {
                SelectedTab.GroupBy(groupBy);
            }
        }

        private void noGroupingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GroupBy(BuildTypeGroupBy.None);
        }

        private void buildStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GroupBy(BuildTypeGroupBy.BuildStatus);
        }

        private void buildQualityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GroupBy(BuildTypeGroupBy.BuildQuality);
        }

        private void completionDateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GroupBy(BuildTypeGroupBy.CompleteDate);
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The workspace wrapper holds the temporary workspace created in the constructor, so
            // this removes it by its name.
            sourceControlWrapper.DeleteWorkspace(workspaceWrapper.WS.Name);
        }
    }
}
