using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.TeamFoundation.Client;
using TFSWrappers;

namespace TFSBuildManager
{
    /// <summary>
    /// Lists the test lists named in a .vsmdi file from source control, and lets the user check
    /// the ones to run.
    /// </summary>
    public partial class SelectTestListsForm : Form
    {
        public SelectTestListsForm(TeamFoundationServer tfs, string vsmdiServerPath)
        {
            InitializeComponent();

            // The file is fetched through a temporary workspace, which is removed again at once.
            SourceControlWrapper sourceControlWrapper = new SourceControlWrapper(tfs);
            string workspaceName = sourceControlWrapper.CreateTempWorkspace().Name;
            string localPath = Path.GetTempFileName();
            try
            {
                new WorkspaceWrapper(tfs, workspaceName).GetLatestVersion(vsmdiServerPath, localPath);
                XmlDocument vsmdi = new XmlDocument();
                vsmdi.Load(localPath);
                foreach (XmlNode testList in vsmdi.SelectNodes("//*[local-name()='TestList']/@name"))
                {
                    clbTestLists.Items.Add(testList.Value);
                }
            }
            finally
            {
                sourceControlWrapper.DeleteWorkspace(workspaceName);
                File.Delete(localPath);
            }
        }

        public string[] SelectedTestLists
        {
            get
            {
                List<string> selectedTestLists = new List<string>();
                foreach (string item in clbTestLists.CheckedItems)
                {
                    selectedTestLists.Add(item);
                }
                return selectedTestLists.ToArray();
            }
        }
    }
}
