/*
 * Fills a drop-down with the build store's qualities; the caller reads the choice after the dialog
 * closes.
 */
using System.Windows.Forms;
using TFSWrappers;

namespace TFSBuildManager
{
    /// <summary>
    /// Lets the user pick one of the server's build qualities.
    /// </summary>
    public partial class ChangeBuildQualityForm : Form
    {
        public ChangeBuildQualityForm(string projectName, BuildStoreWrapper buildStoreWrapper)
        {
            InitializeComponent();

            this.Text = string.Format(this.Text, projectName);
            cmbBuildQuality.Items.AddRange(buildStoreWrapper.GetBuildQualities());
            // Preselecting the first quality keeps OK from returning empty text, unless the server
            // lists none.
            if (cmbBuildQuality.Items.Count > 0)
                cmbBuildQuality.SelectedIndex = 0;
        }

        public string SelectedBuildQuality
        {
            get { return cmbBuildQuality.Text; }
        }
    }
}
