/*
 * Shows the builds of one build type in a tab. The tab holds a list view of builds with status
 * icons, plus a toolbar and a context menu that act on the selected builds. An information bar
 * shows the last refresh time, and a status strip shows the build machine, build directory, drop
 * location and status. RefreshView is the hub: it disposes the current TFSBuildType, builds a new
 * one from the stored wrappers and names, refills the list through LoadBuildsList and rewrites the
 * labels, and most actions call it after they change something. Each list item carries its
 * BuildData in Tag, which the action methods read back from the selection, and the selection
 * handler decides which actions are enabled. The constructor must run RefreshView before it reads
 * TabBuildType, since the build type only exists after the first refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TFSWrappers;
using Microsoft.TeamFoundation.Build.Proxy;
using TabControl;
using System.IO;
using System.Diagnostics;

namespace TFSBuildManager
{
    /// <summary>
    /// a tab control item that shows a list of builds for a build type
    /// </summary>
    public class BuildTypeTabControlItem : TabControlItem
    {
        #region Variables for tool stip buttons and menu items

        /// <summary>
        /// Buttons and menu items are kept as fields so the constructor and the selection handler
        /// can enable or disable them after creation; the refresh button has no field because
        /// nothing ever disables it.
        /// </summary>
        private ToolStripButton executeToolStripButton;
        private ToolStripButton customExecuteToolStripButton;
        private ToolStripButton executeWithoutGetToolStripButton;
        private ToolStripButton editToolStripButton;
        private ToolStripButton viewFileToolStripButton;
        private ToolStripButton stopToolStripButton;
        private ToolStripButton deleteToolStripButton;
        private ToolStripButton changeQualityToolStripButton;
        private ToolStripButton exploreDropLocationToolStripButton;
        private ToolStripButton viewLogFileToolStripButton;
        /// <summary>
        /// These mirror the toolbar buttons of the same names: each shares the button's click
        /// handler, and the selection handler enables both sets with identical rules.
        /// </summary>
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem changeQualityToolStripMenuItem;
        private ToolStripMenuItem exploreDropLocationToolStripMenuItem;
        private ToolStripMenuItem viewLogFileToolStripMenuItem;
        
        #endregion

        /// <summary>
        /// Set after the first load of a non-null build type, so the default build-number sort is
        /// applied once; later refreshes keep whatever column and order the user picked.
        /// </summary>
        private bool initialSortDone;

        /// <summary>
        /// Comparer installed as the list view's ListViewItemSorter; column clicks change its
        /// SortColumn and Order and then call Sort to apply them.
        /// </summary>
        private ListViewColumnSorter listViewColumnSorter;

        /// <summary>
        /// Passed unchanged to every new TFSBuildType built by RefreshView; sourceControlWrapper
        /// also supplies the TFS server object used by the dialogs and by the build controller
        /// lookup.
        /// </summary>
        private SourceControlWrapper sourceControlWrapper;
        private WorkspaceWrapper workspaceWrapper;
        private BuildStoreWrapper buildStoreWrapper;

        /// <summary>
        /// Kept so RefreshView can rebuild the TFSBuildType from scratch on each refresh, rather
        /// than updating the old instance.
        /// </summary>
        private string projectName;
        private string buildTypeName;
        /// <summary>
        /// Program names used to open the build type file and the build log; a null or empty value
        /// is replaced by "notepad" on first use and stays replaced for the life of the tab.
        /// </summary>
        private string buildTypeFileViewer;
        private string logFileViewer;

        private TreeNode tabTreeNode;
        /// <summary>
        /// Replaced on every RefreshView, and the previous instance is disposed at that point.
        /// </summary>
        private TFSBuildType tabBuildType;

        /// <summary>
        /// Exposed through read-only properties below; RefreshView writes the label texts and
        /// LoadBuildsList fills the list.
        /// </summary>
        private ListView tabListView;
        private Label tabLastRefreshedLabel;
        private ToolStripStatusLabel tabBuildMachineLabel;
        private ToolStripStatusLabel tabBuildStatusLabel;
        private ToolStripStatusLabel tabBuildDirectoryLabel;
        private ToolStripStatusLabel tabDropLocationLabel;

        #region Constructor

        /// <summary>
        /// All child controls are created before RefreshView runs, because the refresh fills
        /// tabListView and writes the labels, which would throw on null fields.
        /// </summary>
        public BuildTypeTabControlItem(SourceControlWrapper sourceControlWrapper, WorkspaceWrapper workspaceWrapper, BuildStoreWrapper buildStoreWrapper, string projectName, string buildTypeName, TreeNode tabTreeNode, string buildTypeFileViewer, string logFileViewer)
        {
            //tab properties
            this.Title = buildTypeName;
            // Spaces become underscores, so a build type "A B" gets the control name "A_B", while
            // Title keeps the spaces for display.
            this.Name = buildTypeName.Replace(" ", "_");
            
            //node for this tab, this is how we retrieve tabs later on
            this.tabTreeNode = tabTreeNode;
            //tfs controls wrappers
            this.sourceControlWrapper = sourceControlWrapper;
            this.workspaceWrapper = workspaceWrapper;
            this.buildStoreWrapper = buildStoreWrapper;

            //used strings
            this.projectName = projectName;
            this.buildTypeName = buildTypeName;
            this.buildTypeFileViewer = buildTypeFileViewer;
            this.logFileViewer = logFileViewer;

            #region Initialize controls

            //information panel panel
            Panel informationPanel = new Panel();
            // Docked at the top with a 23-pixel height; the icon sits at x 4 and the label at x
            // 25, so the text starts to the right of the icon.
            informationPanel.Parent = this;
            informationPanel.BackColor = System.Drawing.SystemColors.Info;
            informationPanel.Height = 23;
            informationPanel.Dock = DockStyle.Top;
            informationPanel.BorderStyle = BorderStyle.FixedSingle;

            //information picture box
            PictureBox informationPictureBox = new PictureBox();
            informationPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            informationPictureBox.Image = Properties.Resources.information;
            informationPictureBox.Parent = informationPanel;
            informationPictureBox.Location = new System.Drawing.Point(4, 2);
            
            //last refreshed label
            tabLastRefreshedLabel = new Label();
            tabLastRefreshedLabel.AutoSize = true;
            // Placeholder only; RefreshView overwrites it before the constructor finishes.
            tabLastRefreshedLabel.Text = "Last refreshed at...";
            tabLastRefreshedLabel.Parent = informationPanel;
            tabLastRefreshedLabel.Location = new System.Drawing.Point(25, 2);

            //tool strip
            ToolStrip tabToolStrip = new ToolStrip();
            ToolStripButton refreshToolStripButton = new ToolStripButton("", Properties.Resources.table_refresh, refresh_Click);
            refreshToolStripButton.ToolTipText = "Refresh";
            tabToolStrip.Items.Add(refreshToolStripButton);
            tabToolStrip.Items.Add(new ToolStripSeparator());
            // Execute, custom execute and execute-without-get are left enabled here and set at the
            // end of the constructor once the build type is known.
            executeToolStripButton = new ToolStripButton("", Properties.Resources.control_play_blue, execute_Click);
            executeToolStripButton.ToolTipText = "Execute";
            tabToolStrip.Items.Add(executeToolStripButton);
            customExecuteToolStripButton = new ToolStripButton("", Properties.Resources.application_lightning, customExecute_Click);
            customExecuteToolStripButton.ToolTipText = "Custom Execute";
            tabToolStrip.Items.Add(customExecuteToolStripButton);
            executeWithoutGetToolStripButton = new ToolStripButton("", Properties.Resources.cog_delete, executeWithoutGet_Click);
            executeWithoutGetToolStripButton.ToolTipText = "Execute Without Get";
            tabToolStrip.Items.Add(executeWithoutGetToolStripButton);
            // Stop and the selection-bound buttons below start disabled;
            // tabListView_SelectedIndexChanged turns them on once suitable builds are selected.
            stopToolStripButton = new ToolStripButton("", Properties.Resources.stop, stop_Click);
            stopToolStripButton.Enabled = false;
            stopToolStripButton.ToolTipText = "Stop";
            tabToolStrip.Items.Add(stopToolStripButton);
            tabToolStrip.Items.Add(new ToolStripSeparator());
            editToolStripButton = new ToolStripButton("", Properties.Resources.application_edit, edit_Click);
            editToolStripButton.ToolTipText = "Edit Build Type";
            tabToolStrip.Items.Add(editToolStripButton);
            viewFileToolStripButton = new ToolStripButton("", Properties.Resources.page_white_magnify, view_Click);
            viewFileToolStripButton.ToolTipText = "View Build Type File";
            tabToolStrip.Items.Add(viewFileToolStripButton);
            tabToolStrip.Items.Add(new ToolStripSeparator());
            changeQualityToolStripButton = new ToolStripButton("", Properties.Resources.accept, changeQuality_Click);
            changeQualityToolStripButton.Enabled = false;
            changeQualityToolStripButton.ToolTipText = "Change Quality";
            tabToolStrip.Items.Add(changeQualityToolStripButton);
            deleteToolStripButton = new ToolStripButton("", Properties.Resources.delete, delete_Click);
            deleteToolStripButton.Enabled = false;
            deleteToolStripButton.ToolTipText = "Delete";
            tabToolStrip.Items.Add(deleteToolStripButton);
            exploreDropLocationToolStripButton = new ToolStripButton("", Properties.Resources.folder_explore, exploreDropLocation_Click);            
            exploreDropLocationToolStripButton.Enabled = false;
            exploreDropLocationToolStripButton.ToolTipText = "Explore Drop Location";
            tabToolStrip.Items.Add(exploreDropLocationToolStripButton);
            viewLogFileToolStripButton = new ToolStripButton("", Properties.Resources.information, viewLogFile_Click);
            viewLogFileToolStripButton.Enabled = false;
            viewLogFileToolStripButton.ToolTipText = "View Log File";
            tabToolStrip.Items.Add(viewLogFileToolStripButton);
            // Setting Parent adds the strip to this tab's controls; a ToolStrip docks to the top
            // by default, so it joins the information panel along the top edge.
            tabToolStrip.Parent = this;

            //context menu
            ContextMenuStrip tabContextMenu = new ContextMenuStrip();
            stopToolStripMenuItem = new ToolStripMenuItem("Stop", Properties.Resources.stop);
            stopToolStripMenuItem.Enabled = false;
            stopToolStripMenuItem.Click += new EventHandler(stop_Click);
            tabContextMenu.Items.Add(stopToolStripMenuItem);
            deleteToolStripMenuItem = new ToolStripMenuItem("Delete", Properties.Resources.delete);
            deleteToolStripMenuItem.Enabled = false;
            deleteToolStripMenuItem.Click += new EventHandler(delete_Click);
            tabContextMenu.Items.Add(deleteToolStripMenuItem);
            changeQualityToolStripMenuItem = new ToolStripMenuItem("Change Quality", Properties.Resources.accept);
            changeQualityToolStripMenuItem.Enabled = false;
            changeQualityToolStripMenuItem.Click += new EventHandler(changeQuality_Click);
            tabContextMenu.Items.Add(changeQualityToolStripMenuItem);
            exploreDropLocationToolStripMenuItem = new ToolStripMenuItem("Explore Drop Location", Properties.Resources.folder_explore);
            exploreDropLocationToolStripMenuItem.Enabled = false;
            exploreDropLocationToolStripMenuItem.Click += new EventHandler(exploreDropLocation_Click);
            tabContextMenu.Items.Add(exploreDropLocationToolStripMenuItem);
            viewLogFileToolStripMenuItem = new ToolStripMenuItem("View Log File", Properties.Resources.information);
            viewLogFileToolStripMenuItem.Enabled = false;
            viewLogFileToolStripMenuItem.Click += new EventHandler(viewLogFile_Click);
            tabContextMenu.Items.Add(viewLogFileToolStripMenuItem);
            
            //image list for the build statuses
            ImageList buildStatusImages = new ImageList();
            buildStatusImages.ColorDepth = ColorDepth.Depth32Bit;
            buildStatusImages.TransparentColor = System.Drawing.Color.Transparent;            
            // The order of these four images matters: LoadBuildsList picks the icon with
            // BuildStatusId / 100, so ids 0-99 use index 0 (play), 100-199 index 1 (accept),
            // 200-299 index 2 (exclamation) and 300-399 index 3 (stop).
            buildStatusImages.Images.Add(Properties.Resources.control_play_blue);
            buildStatusImages.Images.Add(Properties.Resources.accept);
            buildStatusImages.Images.Add(Properties.Resources.exclamation);
            buildStatusImages.Images.Add(Properties.Resources.stop);

            //builds listview
            tabListView = new ListView();
            tabListView.Parent = this;
            tabListView.Dock = DockStyle.Fill;
            tabListView.View = View.Details;
            tabListView.FullRowSelect = true;
            // Keeping the selection visible without focus matters here because the toolbar buttons
            // act on the selected rows while the focus is on the toolbar.
            tabListView.HideSelection = false;
            // Multi-select lets delete and change quality work on several builds at once; stop,
            // explore and view log still need exactly one selected build.
            tabListView.MultiSelect = true;
            tabListView.SmallImageList = buildStatusImages;
            tabListView.ContextMenuStrip = tabContextMenu;
            tabListView.Columns.Add(new ColumnHeader());
            tabListView.Columns.Add(new ColumnHeader());
            tabListView.Columns.Add(new ColumnHeader());
            tabListView.Columns.Add(new ColumnHeader());
            tabListView.Columns[0].Text = "Build Number";
            tabListView.Columns[1].Text = "Build Status";
            tabListView.Columns[2].Text = "Build Quality";
            tabListView.Columns[3].Text = "Completed On";
            tabListView.Columns[0].Width = 200;
            tabListView.Columns[1].Width = 150;
            tabListView.Columns[2].Width = 175;
            tabListView.Columns[3].Width = 250;
            tabListView.Resize += new EventHandler(tabListView_Resize);
            // Called once by hand so the last column is sized before the first Resize event ever
            // fires.
            tabListView_Resize(tabListView, new EventArgs());
            tabListView.ColumnClick += new ColumnClickEventHandler(tabListView_ColumnClick);
            tabListView.SelectedIndexChanged += new EventHandler(tabListView_SelectedIndexChanged);
            // Bringing the filled list to the front makes WinForms dock it last, so it takes only
            // the space left by the top bars and the status strip instead of lying under them.
            tabListView.BringToFront();

            listViewColumnSorter = new ListViewColumnSorter();
            // From here on, Sort and the column click handler order items through this comparer;
            // LoadBuildsList applies the first sort.
            tabListView.ListViewItemSorter = listViewColumnSorter;

            //status strip
            StatusStrip tabStatusStrip = new StatusStrip();
            // A StatusStrip docks to the bottom by default, so the four caption and value pairs
            // run along the bottom edge.
            tabStatusStrip.Parent = this;
            tabStatusStrip.Items.Add(new ToolStripStatusLabel("Build Machine:"));
            // Value labels are blue to set them apart from their captions; all four start empty
            // and are filled by RefreshView.
            tabBuildMachineLabel = new ToolStripStatusLabel("");
            tabBuildMachineLabel.ForeColor = System.Drawing.Color.Blue;
            tabStatusStrip.Items.Add(tabBuildMachineLabel);
            tabStatusStrip.Items.Add(new ToolStripStatusLabel("Build Directory:"));
            tabBuildDirectoryLabel = new ToolStripStatusLabel("");
            tabBuildDirectoryLabel.ForeColor = System.Drawing.Color.Blue;
            tabStatusStrip.Items.Add(tabBuildDirectoryLabel);            
            tabStatusStrip.Items.Add(new ToolStripStatusLabel("Drop Location:"));
            tabDropLocationLabel = new ToolStripStatusLabel("");
            tabDropLocationLabel.ForeColor = System.Drawing.Color.Blue;
            tabStatusStrip.Items.Add(tabDropLocationLabel);
            tabStatusStrip.Items.Add(new ToolStripStatusLabel("Status:"));
            tabBuildStatusLabel = new ToolStripStatusLabel("");
            tabBuildStatusLabel.ForeColor = System.Drawing.Color.Blue;
            tabStatusStrip.Items.Add(tabBuildStatusLabel);

            #endregion

            //fill the tab with data
            RefreshView();

            //update tool strip
            bool isSingleBuildType = TabBuildType.Name != Constants.AllBuildTypes;
            // Starting, editing and viewing a build type are only enabled on a single real build
            // type, not on the aggregate "All Build Types" tab.
            executeToolStripButton.Enabled = isSingleBuildType;
            customExecuteToolStripButton.Enabled = isSingleBuildType;
            executeWithoutGetToolStripButton.Enabled = isSingleBuildType;
            editToolStripButton.Enabled = isSingleBuildType;
            viewFileToolStripButton.Enabled = isSingleBuildType;
        }

        #endregion

        public TreeNode TabTreeNode
        {
            get { return tabTreeNode; }
        }

        /// <summary>
        /// Returns the current instance; a reference kept by a caller across a RefreshView points
        /// at the disposed previous instance.
        /// </summary>
        public TFSBuildType TabBuildType
        {
            get { return tabBuildType; }
        }

        public ListView TabListView
        {
            get { return tabListView; }
        }

        public Label TabLastRefreshedLabel
        {
            get { return tabLastRefreshedLabel; }
        }

        /// <summary>
        /// These status labels are rewritten by every RefreshView, so text set on them from outside
        /// lasts only until the next refresh.
        /// </summary>
        public ToolStripStatusLabel TabBuildMachineLabel
        {
            get { return tabBuildMachineLabel; }
        }

        public ToolStripStatusLabel TabBuildStatusLabel
        {
            get { return tabBuildStatusLabel; }
        }

        public ToolStripStatusLabel TabBuildDirectoryLabel
        {
            get { return tabBuildDirectoryLabel; }
        }

        public ToolStripStatusLabel TabDropLocationLabel
        {
            get { return tabDropLocationLabel; }
        }

        #region Event handlers

        /// <summary>
        /// Enables the actions that fit the current selection. LoadBuildsList also calls it
        /// directly with null arguments after a reload, which works because neither argument is
        /// read.
        /// </summary>
        private void tabListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // One running build is enough to change the outcome, so the loop stops at the first
            // build whose status id is 0.
            bool anyBuildStoppable = false;
            foreach (ListViewItem item in TabListView.SelectedItems)
            {
                BuildData build = (BuildData)item.Tag;
                //status id 0 means the build is in progress
                if (build.BuildStatusId == 0)
                {
                    anyBuildStoppable = true;
                    break;
                }
            }

            // Stop needs exactly one selected build that is running; delete and change quality
            // need at least one selected build and none running; explore and view log need exactly
            // one selected build of any status. For example, selecting one finished and one
            // running build disables every action: stop and explore fail the single-item test, and
            // delete and quality fail the none-running test.
            bool isSingleItemSelected = TabListView.SelectedItems.Count == 1;
            bool isAnyItemSelected = !(TabListView.SelectedItems.Count == 0);
            stopToolStripButton.Enabled = (isSingleItemSelected && anyBuildStoppable);
            deleteToolStripButton.Enabled = (isAnyItemSelected && !anyBuildStoppable);
            changeQualityToolStripButton.Enabled = (isAnyItemSelected && !anyBuildStoppable);
            exploreDropLocationToolStripButton.Enabled = isSingleItemSelected;
            viewLogFileToolStripButton.Enabled = isSingleItemSelected;
            stopToolStripMenuItem.Enabled = (isSingleItemSelected && anyBuildStoppable);
            deleteToolStripMenuItem.Enabled = (isAnyItemSelected && !anyBuildStoppable);
            changeQualityToolStripMenuItem.Enabled = (isAnyItemSelected && !anyBuildStoppable);
            exploreDropLocationToolStripMenuItem.Enabled = isSingleItemSelected;
            viewLogFileToolStripMenuItem.Enabled = isSingleItemSelected;
        }

        /// <summary>
        /// Clicking the current sort column flips its order, and clicking another column switches
        /// to it in ascending order. For example, with column 0 ascending, a click on 0 gives
        /// column 0 descending, and a click on 3 gives column 3 ascending. Only e.Column is read,
        /// so LoadBuildsList can pass a null sender.
        /// </summary>
        private void tabListView_ColumnClick(object sender, ColumnClickEventArgs e) 
        {
            //was it the same column that we clicked last time?
            if (e.Column == listViewColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (listViewColumnSorter.Order == SortOrder.Ascending)
                {
                    listViewColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    listViewColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // changing the sort column, so set the default sort order for the selected column.
                listViewColumnSorter.SortColumn = e.Column;
                listViewColumnSorter.Order = SortOrder.Ascending;
            }

            tabListView.Sort();
        }

        /// <summary>
        /// Column 3 takes the width left after the three fixed columns and a 20-pixel margin. With
        /// columns of 200, 150 and 175 pixels and a list 800 pixels wide, it gets 800 - 525 - 20 =
        /// 255 pixels. Widths the user drags on columns 0-2 are included in the sum.
        /// </summary>
        private void tabListView_Resize(object sender, EventArgs e)
        {
            ListView listView = (ListView)sender;
            listView.Columns[3].Width = listView.Width - listView.Columns[0].Width - listView.Columns[1].Width - listView.Columns[2].Width - 20;
        }
        #endregion

        #region Tool Strip buttons and context menu items event handlers

        /// <summary>
        /// Rebuilds the list from tabBuildType.BuildsData, one item per build, with the BuildData
        /// kept in Tag so actions can read it back from the selection. The list is cleared even
        /// when tabBuildType is null, leaving it empty with the action states untouched.
        /// </summary>
        private void LoadBuildsList()
        {
            tabListView.Items.Clear();

            if (tabBuildType != null)
            {
                //suspend notifications and updates while loading builds
                tabListView.BeginUpdate();

                try
                {
                    //load builds
                    foreach (BuildData build in tabBuildType.BuildsData)
                    {
                        ListViewItem viewItem = new ListViewItem();
                        viewItem.Tag = build;
                        viewItem.Text = build.BuildNumber;
                        viewItem.SubItems.Add(build.BuildStatus);
                        viewItem.SubItems.Add(build.BuildQuality);
                        viewItem.SubItems.Add(build.FinishTime.ToString());
                        // Integer division maps status ids onto the four images added in the
                        // constructor: 0 gives index 0, 100 gives 1, and 250 gives 2.
                        viewItem.ImageIndex = build.BuildStatusId / 100;                        
                        tabListView.Items.Add(viewItem);
                    }
                }
                finally
                {
                    //resume notifications and updates
                    tabListView.EndUpdate();
                }

                //sort by build number descending, only on initial list loading
                if (!initialSortDone)
                {
                    // Two simulated clicks on column 0: when the sorter starts on another column,
                    // the first selects column 0 ascending and the second flips it to descending.
                    // If the sorter already sorts column 0, the result depends on its starting
                    // order.
                    tabListView_ColumnClick(null, new ColumnClickEventArgs(0));
                    tabListView_ColumnClick(null, new ColumnClickEventArgs(0));
                    initialSortDone = true;
                }

                //notify selection changed
                tabListView_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// View build type file in the specified file viewer program
        /// </summary>
        void ViewBuildTypeFile() 
        {
            // The try covers both the default viewer choice and Process.Start, so a viewer program
            // that cannot be started is reported in a message box instead of escaping the click
            // handler.
            try
            {
                //not sure if this is ever applicable
                if (buildTypeFileViewer == null || buildTypeFileViewer == string.Empty)
                {
                    // The default is written back to the field, so every later call also uses
                    // notepad.
                    buildTypeFileViewer = "notepad";
                }

                // Existence is checked first to give a specific message; the path is FileLocalPath
                // of the current TFSBuildType, which changes with each refresh.
                if (File.Exists(TabBuildType.FileLocalPath))
                {
                    Process.Start(buildTypeFileViewer, TabBuildType.FileLocalPath);
                }
                else
                {
                    MessageBox.Show("Build type file does not exist.", "TFSBuildMnager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error opening log file. " + exc.Message, "TFSBuildMnager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void view_Click(object sender, EventArgs e)
        {
            ViewBuildTypeFile();
        }

        /// <summary>
        /// Edit a build type in a dialog
        /// </summary>
        void EditBuildType()
        {
            // The dialog gets the TFS server object and the current build type. The list is
            // reloaded only when it returns OK, so cancelling leaves the view as it was, and using
            // disposes the form on either outcome.
            using (EditBuildTypeForm dialog = new EditBuildTypeForm(sourceControlWrapper.TFS, TabBuildType))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    RefreshView();
                }
            }
        }

        private void edit_Click(object sender, EventArgs e)
        {
            EditBuildType();
        }

        /// <summary>
        /// Execute build after asking confirmation from the user
        /// </summary>
        void ExecuteBuild()
        {
            // Nothing is started unless the user answers Yes.
            if (MessageBox.Show("Are you sure that you want to start a build?", "TFSBuildManager", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                //indicate that we are doing something
                Cursor = Cursors.WaitCursor;

                try
                {
                    // A failure to start is reported, and the finally block restores the cursor
                    // and refreshes either way, so a newly queued build shows up in the list.
                    TabBuildType.Execute();                    
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Error starting build. " + exc.Message, "TFSBuildMnager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    //indicate that we are done doing what we were doing
                    Cursor = Cursors.Default;

                    //refresh the view
                    RefreshView();
                }
            }
        }

        private void execute_Click(object sender, EventArgs e)
        {
            ExecuteBuild();
        }

        /// <summary>
        /// Stop the build of the first selected build list view item.
        /// </summary>
        void StopBuild()
        {
            // Requires a selection: it reads index 0, which the enable rules make the single
            // selected build, and that build is running.
            BuildData build = (BuildData)TabListView.SelectedItems[0].Tag;

            if (MessageBox.Show(string.Format("Are you sure that you want to stop build {0} ?", build.BuildNumber), "Stop Build", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Starts null so the failure message appears only when StopBuild reports
                // something.
                string failures = null;

                //indicate that we are doing something
                Cursor = Cursors.WaitCursor;

                try
                {
                    // The build controller is fetched from the TFS server object as a service and
                    // asked to stop the build identified by its URI.
                    BuildController buildController = (BuildController)sourceControlWrapper.TFS.GetService(typeof(BuildController));
                    buildController.StopBuild(build.BuildUri, out failures);                    
                }
                finally
                {
                    //indicate that we are done doing what we were doing
                    Cursor = Cursors.Default;

                    // There is no catch here: if the service throws, the cursor is still restored,
                    // any reported failures are shown and the view refreshes, and then the
                    // exception propagates to the click handler.
                    if (failures != null)
                    {
                        MessageBox.Show(failures, "Stop Build", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    RefreshView();
                }
            }
        }

        private void stop_Click(object sender, EventArgs e)
        {
            StopBuild();
        }

        /// <summary>
        /// reload and refill the build list
        /// </summary>
        public void RefreshView()
        {
            //have to free the tfsbuildtype before reloading it
            if (tabBuildType != null)
            {
                // Disposal happens before the replacement is built; from here on, any outside
                // reference to the old instance holds a disposed object.
                tabBuildType.Dispose();
            }

            //load the builds
            tabBuildType = new TFSBuildType(sourceControlWrapper, workspaceWrapper, buildStoreWrapper, projectName, buildTypeName);

            //refill list
            LoadBuildsList();

            //update labels
            tabLastRefreshedLabel.Text = string.Format("Last refreshed on {0}.", DateTime.Now.ToString());
            // The status strip values come from the instance just built, so they reflect the build
            // type as read on this refresh.
            tabBuildMachineLabel.Text = tabBuildType.BuildMachine.PropertyValue;
            tabBuildStatusLabel.Text = tabBuildType.GetBuildStatus().ToString();
            tabBuildDirectoryLabel.Text = tabBuildType.BuildDirectoryPath.PropertyValue;
            tabDropLocationLabel.Text = tabBuildType.DropLocation.PropertyValue;
        }

        private void refresh_Click(object sender, EventArgs e)
        {
            RefreshView();
        }

        /// <summary>
        /// Delete selected builds using the selected options
        /// </summary>
        void DeleteBuilds()
        {
            // The selected BuildData objects are gathered before the dialog opens, so the dialog
            // works on the selection as it was when delete was clicked.
            List<BuildData> buildsData = new List<BuildData>();
            foreach (ListViewItem item in TabListView.SelectedItems)
            {
                buildsData.Add((BuildData)item.Tag);
            }

            using (DeleteBuildsParametersForm deleteBuildsParametersForm = new DeleteBuildsParametersForm(sourceControlWrapper.TFS, TabBuildType, buildsData.ToArray()))
            {
                // Only an OK result reloads the list; cancelling leaves the view untouched.
                if (deleteBuildsParametersForm.ShowDialog() == DialogResult.OK)
                {
                    RefreshView();
                }
            }
        }

        private void delete_Click(object sender, EventArgs e)
        {
            DeleteBuilds();
        }

        /// <summary>
        /// Launch a dialog for specifiing custom BuildMachine and DropLocation and start the build using 
        /// the build parameters entered in the dialog
        /// </summary>
        void CustomExecute()
        {
            // The dialog is built from the current build type, and on OK its BuildMachine and
            // DropLocation values are passed to Execute.
            using (BuildParametersForm dialog = new BuildParametersForm(TabBuildType))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;

                    try
                    {
                        // Without a catch, an exception from Execute still restores the cursor and
                        // refreshes the view, then propagates to the click handler.
                        TabBuildType.Execute(dialog.BuildMachine, dialog.DropLocation);                    
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                        RefreshView();
                    }
                }
            }
        }

        private void customExecute_Click(object sender, EventArgs e)
        {
            CustomExecute();
        }

        /// <summary>
        /// Show a dialog for selecting and applying a new quality to the selected builds
        /// </summary>
        void ChangeQuality()
        {
            // Quality choices come from the build store for the tab's project; on OK the chosen
            // quality is applied to each selected build one at a time.
            using (ChangeBuildQualityForm changeBuildQualityForm = new ChangeBuildQualityForm(TabBuildType.ProjectName, buildStoreWrapper))
            {
                if (changeBuildQualityForm.ShowDialog() == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;

                    try
                    {
                        foreach (ListViewItem item in TabListView.SelectedItems)
                        {
                            BuildData buildData = (BuildData)item.Tag;
                            // Each build is updated in the store by project and build number. Its
                            // Build Quality cell (sub-item 2) is then changed in place rather than
                            // reloading the list, so the sort order and selection stay as they
                            // are. If an update throws, builds already done keep the new quality,
                            // later ones are skipped, and the exception propagates after the
                            // cursor is restored.
                            buildStoreWrapper.UpdateBuildQuality(TabBuildType.ProjectName, buildData.BuildNumber, changeBuildQualityForm.SelectedBuildQuality);
                            item.SubItems[2].Text = changeBuildQualityForm.SelectedBuildQuality;
                        }
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        private void changeQuality_Click(object sender, EventArgs e)
        {
            ChangeQuality();
        }

        /// <summary>
        /// Execute the selected build type without performing the get operation. 
        /// This is done by temporarily marking the build type as resumable and restoring it
        /// after the build has been queued for execution
        /// </summary>
        void ExecuteWithoutGet()
        {
            if (MessageBox.Show("Executing a build without get will set some attributes in the TFSBuild.proj file and will revert them back.\r\nAre you sure that you want to you want to continue with this operation?", "TFSBuildManager", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;

                try
                {                    
                    // Resumable is set before Execute and reset in the inner finally, so the build
                    // type is switched back even when starting the build fails.
                    TabBuildType.Resumable = true;
                    try
                    {                        
                        TabBuildType.Execute();                        
                    }
                    catch (Exception exc)
                    {
                        // This inner catch handles only start errors, so the reset and refresh
                        // below still run.
                        MessageBox.Show("Error starting build. " + exc.Message, "TFSBuildMnager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {                        
                        // The reset runs before the refresh, so the reloaded build type reads
                        // Resumable already switched back.
                        TabBuildType.Resumable = false;
                        RefreshView();                        
                    }
                }
                catch (Exception exc)
                {
                    // The outer catch reports errors from setting or resetting Resumable or from
                    // the refresh, none of which the inner catch covers.
                    MessageBox.Show("Error executing build without get. " + exc.Message, "TFSBuildManager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void executeWithoutGet_Click(object sender, EventArgs e)
        {
            ExecuteWithoutGet();
        }

        /// <summary>
        /// Show the selected build drop location folder
        /// </summary>
        void ExploreDropLocation()
        {
            try
            {
                // Reads the first selected item, which the enable rules make the only one; an
                // empty selection or a failure to start Explorer both end in the message box
                // below.
                BuildData buildData = (BuildData)TabListView.SelectedItems[0].Tag;
                // The "/e," switch makes Explorer open the folder with its folder tree, and the
                // drop location is appended directly after the comma.
                System.Diagnostics.Process.Start("explorer", "/e," + buildData.DropLocation);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error exploring build drop location. " + exc.Message, "TFSBuildMnager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void exploreDropLocation_Click(object sender, EventArgs e)
        {
            ExploreDropLocation();
        }

        /// <summary>
        /// View the log file for the selected build using the defined program
        /// </summary>
        void ViewLogFile()
        {
            try
            {
                // Like ExploreDropLocation, this depends on exactly one selected build, as the
                // enable rules require.
                BuildData buildData = (BuildData)TabListView.SelectedItems[0].Tag;

                //not sure if this is ever applicable
                if (logFileViewer == null || logFileViewer == string.Empty)
                {
                    // Written back to the field, so later calls also use notepad.
                    logFileViewer = "notepad";
                }

                // The log is looked for as BuildLog.txt directly inside the drop folder; a drop
                // location of D:\Drops\B1 gives D:\Drops\B1\BuildLog.txt.
                string logFilePath = buildData.DropLocation + @"\BuildLog.txt";
                if (File.Exists(logFilePath))
                {                    
                    Process.Start(logFileViewer, logFilePath);
                }
                else
                {
                    MessageBox.Show("Log file does not exist.", "TFSBuildMnager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error opening log file. " + exc.Message, "TFSBuildMnager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void viewLogFile_Click(object sender, EventArgs e)
        {
            ViewLogFile();
        }

        #endregion

        #region Public interface

        /// <summary>
        /// Group the builds in the list based on different criteria
        /// </summary>
        public void GroupBy(BuildTypeGroupBy groupBy)
        {
            // Rebuilds the list's groups for the chosen criterion. Status and quality create one
            // group per value known to the build store, even values no build has, while complete
            // date creates groups only for dates that occur.
            Cursor = Cursors.WaitCursor;

            try
            {
                // Existing groups are cleared first so switching criteria never mixes old and new
                // groups.
                // The items leave them before, so none is laid out in a group that is gone.
                foreach (ListViewItem item in TabListView.Items)
                {
                    item.Group = null;
                }
                TabListView.Groups.Clear();

                switch (groupBy)
                {
                    case BuildTypeGroupBy.BuildStatus:
                        {
                            // Group names drop every space so that each item can find its group by
                            // changing its own BuildStatus the same way; a status "A B" is named
                            // "AB".
                            string[] buildStatuses = BuildStoreWrapper.GetBuildStatuses();
                            foreach (string buildStatus in buildStatuses)
                            {
                                ListViewGroup group = new ListViewGroup(buildStatus, HorizontalAlignment.Left);
                                group.Name = buildStatus.Replace(" ", "");
                                TabListView.Groups.Add(group);                                
                            }
                            foreach (ListViewItem item in TabListView.Items)
                            {
                                // The string indexer returns null when no group has that name, so
                                // a build whose status is missing from the store's list is left
                                // ungrouped rather than causing an error.
                                item.Group = TabListView.Groups[((BuildData)item.Tag).BuildStatus.Replace(" ", "")];
                            }
                        }
                        break;
                    case BuildTypeGroupBy.BuildQuality:
                        {
                            // Qualities are fetched through the instance wrapper for the current
                            // store, while statuses come from a static call on the wrapper type.
                            string[] buildQualities = buildStoreWrapper.GetBuildQualities();
                            foreach (string buildQuality in buildQualities)
                            {
                                ListViewGroup group = new ListViewGroup(buildQuality, HorizontalAlignment.Left);
                                group.Name = buildQuality.Replace(" ", "");
                                TabListView.Groups.Add(group);
                            }
                            foreach (ListViewItem item in TabListView.Items)
                            {
                                // The lookup works as for statuses: spaces removed, and a quality
                                // with no matching group leaves the item ungrouped.
                                item.Group = TabListView.Groups[((BuildData)item.Tag).BuildQuality.Replace(" ", "")];
                            }
                        }
                        break;
                    case BuildTypeGroupBy.CompleteDate:
                        {
                            // Groups are created the first time a date is met, so their order
                            // follows the current order of items in the list; later items with the
                            // same date reuse the group found by name.
                            foreach (ListViewItem item in TabListView.Items)
                            {
                                BuildData buildData = (BuildData)item.Tag;
                                string completeDateString = buildData.FinishTime.ToShortDateString();
                                // The key is "group" plus the culture's short date, slashes kept,
                                // so that dates such as 1/11 and 11/1 stay apart.
                                string completeDateId = "group" + completeDateString;
                                // The string indexer returns null for a name not yet added, which
                                // is the signal to create the group.
                                ListViewGroup group = TabListView.Groups[completeDateId];
                                if (group == null)
                                {
                                    group = new ListViewGroup(completeDateString, HorizontalAlignment.Left);
                                    group.Name = completeDateId;
                                    TabListView.Groups.Add(group);
                                }
                                item.Group = group;
                            }
                        }
                        // A groupBy value with no case here leaves all groups cleared, so the list
                        // shows ungrouped.
                        break;
                }
            }
            finally
            {
                // Restored in finally, so the wait cursor never sticks if a store call or group
                // lookup throws.
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
