using System.Windows.Forms;

namespace TFSBuildManager
{
    /// <summary>
    /// Asks for one value, shown with the given title and starting from the given value.
    /// </summary>
    public partial class InputQueryForm : Form
    {
        public InputQueryForm(string title, string value)
        {
            InitializeComponent();

            this.Text = title;
            txtValue.Text = value;
        }

        public string EnteredValue
        {
            get { return txtValue.Text; }
        }
    }
}
