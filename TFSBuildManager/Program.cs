using System;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using TFSWrappers;

namespace TFSBuildManager
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: asks for the server, and ends when that is
        /// cancelled.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            TeamFoundationServer tfs = TFSFunctions.GetServerDialog();
            if (tfs != null)
            {
                Application.Run(new MainForm(tfs));
            }
        }
    }
}
