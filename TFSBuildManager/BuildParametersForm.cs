using System.Windows.Forms;
using TFSWrappers;

namespace TFSBuildManager
{
    /// <summary>
    /// Asks for the build machine and the drop location of a custom build, filled from the build
    /// type.
    /// </summary>
    public partial class BuildParametersForm : Form
    {
        public BuildParametersForm(TFSBuildType buildType)
        {
            InitializeComponent();

            this.Text = string.Format(this.Text, buildType.Name);
            txtBuildMachine.Text = buildType.BuildMachine.PropertyValue;
            txtDropLocation.Text = buildType.DropLocation.PropertyValue;
        }

        public string BuildMachine
        {
            get { return txtBuildMachine.Text; }
        }

        public string DropLocation
        {
            get { return txtDropLocation.Text; }
        }
    }
}
