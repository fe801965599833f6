/*
 * Collects a flavor and a platform in two text boxes; the dialog title always comes from the
 * caller.
 */
using System.Windows.Forms;

namespace TFSBuildManager
{
    /// <summary>
    /// Asks for a configuration to build: a flavor and a platform.
    /// </summary>
    public partial class ConfigurationForm : Form
    {
        public ConfigurationForm(string title)
        {
            InitializeComponent();

            this.Text = title;
        }

        /// <summary>
        /// Chains to the title-only constructor first, so InitializeComponent has created the text
        /// boxes before they are filled.
        /// </summary>
        public ConfigurationForm(string title, string flavor, string platform) : this(title)
        {
            txtFlavor.Text = flavor;
            txtPlatform.Text = platform;
        }

        public string Flavor
        {
            get { return txtFlavor.Text; }
        }

        public string Platform
        {
            get { return txtPlatform.Text; }
        }
    }
}
