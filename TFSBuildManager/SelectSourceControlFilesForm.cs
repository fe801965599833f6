/*
 * Lets the user pick source control files: the constructor fills the list box with the files that
 * GetFiles returns for each pattern under the root folder, in pattern order, and once the dialog
 * closes, SelectedFiles returns the chosen entries.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using TFSWrappers;

namespace TFSBuildManager
{
    /// <summary>
    /// Lists the files under a source control folder that match the patterns, and lets the user
    /// select one or several of them.
    /// </summary>
    public partial class SelectSourceControlFilesForm : Form
    {
        public SelectSourceControlFilesForm(TeamFoundationServer tfs, string title, string label, string rootPath, string[] patterns, bool multiSelect)
        {
            InitializeComponent();

            this.Text = title;
            lblFiles.Text = label;
            // MultiExtended allows Shift and Ctrl selection of several files, while One allows a
            // single file.
            lstFiles.SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One;

            SourceControlWrapper sourceControlWrapper = new SourceControlWrapper(tfs);
            foreach (string pattern in patterns)
            {
                lstFiles.Items.AddRange(sourceControlWrapper.GetFiles(rootPath, pattern, true));
            }
        }

        public string[] SelectedFiles
        {
            get
            {
                List<string> selectedFiles = new List<string>();
                // The constructor adds every item as a string, so this cast holds; if nothing is
                // selected, the result is an empty array.
                foreach (string item in lstFiles.SelectedItems)
                {
                    selectedFiles.Add(item);
                }
                return selectedFiles.ToArray();
            }
        }
    }
}
