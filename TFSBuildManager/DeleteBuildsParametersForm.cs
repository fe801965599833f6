/*
 * Lists the given builds by number and status. The OK click deletes each one through the server's
 * BuildController service, and then the button's OK result closes the dialog.
 */
using System;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Client;
using TFSWrappers;

namespace TFSBuildManager
{
    /// <summary>
    /// Shows the builds to delete; OK deletes them through the server's build controller.
    /// </summary>
    public partial class DeleteBuildsParametersForm : Form
    {
        private TeamFoundationServer tfs;
        private BuildData[] buildsData;

        public DeleteBuildsParametersForm(TeamFoundationServer tfs, TFSBuildType buildType, BuildData[] buildsData)
        {
            InitializeComponent();

            this.tfs = tfs;
            this.buildsData = buildsData;
            this.Text = string.Format(this.Text, buildType.Name);
            foreach (BuildData build in buildsData)
            {
                // Each list row holds the build number, with its status as the second column.
                lvBuilds.Items.Add(build.BuildNumber).SubItems.Add(build.BuildStatus);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                BuildController buildController = (BuildController)tfs.GetService(typeof(BuildController));
                foreach (BuildData build in buildsData)
                {
                    // Builds are deleted one at a time; if one throws, those before it are already
                    // gone and the rest are not tried.
                    buildController.DeleteBuild(build.BuildUri);
                }
            }
            catch (Exception exc)
            {
                // The dialog stays open, so the list view is not refreshed for a failed delete.
                this.DialogResult = DialogResult.None;
                MessageBox.Show("Error deleting builds. " + exc.Message, "TFSBuildManager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restored in finally, so the wait cursor clears whether deletion succeeds or
                // fails.
                this.Cursor = Cursors.Default;
            }
        }
    }
}
