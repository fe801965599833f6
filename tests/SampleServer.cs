/*
 * Gives each test its own copy of the sample server data, plus helpers around that copy. Copy
 * finds the repository root by walking up to the folder that holds stubs. It copies stubs/data
 * into a new temp folder and points TFS_STANDIN_DATA at it; because that variable is process-wide,
 * the assembly attribute turns off parallel test runs. ServerFile maps a server path into such a
 * copy, and Answer drives the next modal dialog a test opens.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A fresh copy of the sample server (stubs/data) for each test, named by TFS_STANDIN_DATA.
    /// </summary>
    public static class SampleServer
    {
        public const string Project = "SampleProject";

        public static string RepositoryRoot
        {
            get
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up one folder at a time from the test binaries, so the output folder must
                // lie below a folder that contains stubs.
                while (!Directory.Exists(Path.Combine(folder, "stubs")))
                    folder = Path.GetDirectoryName(folder);
                return folder;
            }
        }

        public static string Copy()
        {
            // A GUID-named folder keeps each copy apart, so edits made in one test never reach
            // another test's data.
            string target = Path.Combine(Path.GetTempPath(), "tfs-" + Guid.NewGuid().ToString("N"));
            CopyFolder(Path.Combine(RepositoryRoot, "stubs", "data"), target);
            Environment.SetEnvironmentVariable("TFS_STANDIN_DATA", target);
            return target;
        }

        private static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            // Files are copied first and then each subfolder recursively, rebuilding the same tree
            // under the target.
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(source))
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
        }

        public static string ServerFile(string data, string serverPath)
        {
            // Substring(2) drops the leading "$/": "$/SampleProject/src/Program.cs" becomes
            // SampleProject, src and Program.cs under the data folder, joined with this platform's
            // separator.
            return Path.Combine(data, serverPath.Substring(2).Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Runs the answer on the next modal window that opens: a timer polls for the newest form
        /// shown modally.
        /// </summary>
        public static void Answer(Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread's message loop, which keeps running
            // while ShowDialog blocks, so Answer must be called before the call that opens the
            // dialog.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Walks OpenForms from the end, where the most recently opened form is; the timer
                // is stopped and disposed before the answer runs, so it acts only once.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form form = Application.OpenForms[i];
                    if (form.Modal && form.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        answer(form);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
