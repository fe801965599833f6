// Stand-in for the TFS client API (Microsoft.TeamFoundation.Proxy): the server picker is a plain
// dialog that asks for a server name.
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;

namespace Microsoft.TeamFoundation.Proxy
{
    public enum DomainProjectPickerMode
    {
        None,
        AllowMultiSelect
    }

    public class DomainProjectPicker : Form
    {
        private TextBox serverTextBox = new TextBox();

        /// <summary>
        /// The mode is ignored and only a server name is asked for; the library's picker also lists
        /// the server's team projects to choose from.
        /// </summary>
        public DomainProjectPicker(DomainProjectPickerMode mode)
        {
            Text = "Connect to Team Foundation Server";
            ClientSize = new Size(320, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Label label = new Label();
            label.Text = "Server name:";
            label.SetBounds(10, 14, 80, 20);
            serverTextBox.Name = "serverTextBox";
            serverTextBox.SetBounds(95, 10, 215, 20);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(154, 45, 75, 25);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(235, 45, 75, 25);
            Controls.AddRange(new Control[] { label, serverTextBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public TeamFoundationServer SelectedServer
        {
            get { return new TeamFoundationServer(serverTextBox.Text, new UICredentialsProvider()); }
        }
    }
}
