/*
 * Drives the build manager's main window against a fresh copy of the sample server data. Each test
 * gets its own data copy and window from the constructor, opens a build-type tab through the
 * project tree, presses toolbar buttons found by tooltip, and checks the list, the dialogs and the
 * files in the data folder. A modal dialog that a click opens must be answered by an Answer call
 * made before the click, because the click does not return until the dialog closes.
 * Application.DoEvents after selections and clicks lets the form's handlers run before the asserts
 * read the controls.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Build.Proxy;
using TFSBuildManager;
using TFSWrappers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The forms program's jobs, driven through its main window and the tab it opens; modal
    /// questions and dialogs are answered from a timer.
    /// </summary>
    public class ManagerTests : IDisposable
    {
        /// <summary>
        /// Path of the copied data folder. Tests append records to its builds.txt, read its
        /// changesets.txt and create helper files under it.
        /// </summary>
        private string data;
        private MainForm mainForm;

        public ManagerTests()
        {
            // As in Program.Main: only with visual styles does the list lay its items out in groups.
            Application.EnableVisualStyles();
            // xUnit builds a new instance for every test, so each test gets its own copy and one
            // test's changes never reach another.
            data = SampleServer.Copy();
            mainForm = new MainForm(TFSFunctions.GetServer("localhost"));
            mainForm.Show();
        }

        public void Dispose()
        {
            // xUnit calls this after every test, and it closes the window shown in the
            // constructor.
            mainForm.Close();
        }

        private TreeView ProjectsTreeView
        {
            // Searches all nested controls by name and takes the first match; a missing control
            // throws IndexOutOfRangeException.
            get { return (TreeView)mainForm.Controls.Find("tvProjects", true)[0]; }
        }

        private BuildTypeTabControlItem OpenTab(string buildTypeName)
        {
            // Build types are the children of the first root node; First throws if no child has
            // that text.
            ProjectsTreeView.SelectedNode = ProjectsTreeView.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == buildTypeName);
            // Pumps the queued messages so the selection's handlers have run, and the tab is open,
            // before SelectedTab is read.
            Application.DoEvents();
            return mainForm.SelectedTab;
        }

        private static ToolStripItem Button(BuildTypeTabControlItem tab, string toolTipText)
        {
            // StatusStrip derives from ToolStrip, so it has to be excluded to reach the toolbar.
            ToolStrip toolStrip = tab.Controls.OfType<ToolStrip>().First(s => !(s is StatusStrip));
            return toolStrip.Items.Cast<ToolStripItem>().First(i => i.ToolTipText == toolTipText);
        }

        private static void Click(BuildTypeTabControlItem tab, string toolTipText)
        {
            ToolStripItem button = Button(tab, toolTipText);
            // PerformClick does nothing on a disabled item, so this assert turns a silent no-op
            // into a failure.
            Assert.True(button.Enabled, toolTipText + " is disabled");
            button.PerformClick();
            Application.DoEvents();
        }

        private static void Select(BuildTypeTabControlItem tab, params string[] buildNumbers)
        {
            // Every item is set, so builds that are not named get deselected; items match on their
            // text, which is the build number in column 0.
            foreach (ListViewItem item in tab.TabListView.Items)
                item.Selected = buildNumbers.Contains(item.Text);
            Application.DoEvents();
        }

        private static string[] Column(BuildTypeTabControlItem tab, int column)
        {
            // Sub-item 0 is the item's own text, so column 0 gives the build numbers.
            return tab.TabListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        private static void Answer(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result, as if the matching
            // button had been pressed.
            SampleServer.Answer(delegate(Form form) { form.DialogResult = result; });
        }

        private static void Answer(Action<Form> fill, string button = "btnOk")
        {
            // The fill step runs first, so its asserts see the dialog as it opened and its edits
            // are in place when the button is clicked; btnOk saves and btnCancel discards.
            SampleServer.Answer(delegate(Form form)
            {
                fill(form);
                Find<Button>(form, button).PerformClick();
            });
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and throws IndexOutOfRangeException when the dialog has
            // no control of that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void TheWindowOpensOneTabPerBuildTypeNode()
        {
            // The all-build-types entry comes first, followed by one node per build type.
            Assert.Equal(new[] { Constants.AllBuildTypes, "Nightly", "Release Build" },
                ProjectsTreeView.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            BuildTypeTabControlItem nightly = OpenTab("Nightly");
            Assert.Equal("Nightly", nightly.TabBuildType.Name);
            Assert.Equal("Release Build", OpenTab("Release Build").Title);
            // Selecting a node again brings back the tab it opened before, not a second one.
            Assert.Same(nightly, OpenTab("Nightly"));
            // Five builds in all: the four Nightly builds checked in the next test plus the single
            // Release Build build.
            Assert.Equal(5, OpenTab(Constants.AllBuildTypes).TabListView.Items.Count);
        }

        [Fact]
        public void TheTabListsBuildsNewestFirstSortsAndRefreshes()
        {
            BuildTypeTabControlItem tab = OpenTab("Nightly");
            // Newest build first: 1204, 1203, 1202, 1201.
            Assert.Equal(new[] { "Nightly_20261204.1", "Nightly_20261203.1", "Nightly_20261202.1", "Nightly_20261201.1" }, Column(tab, 0));
            // The image index follows the status in the next column: In Progress 0, Stopped 3,
            // Failed 2, Succeeded 1.
            Assert.Equal(new[] { 0, 3, 2, 1 }, tab.TabListView.Items.Cast<ListViewItem>().Select(i => i.ImageIndex).ToArray());
            Assert.Equal(new[] { "In Progress", "Stopped", "Failed", "Succeeded" }, Column(tab, 1));
            Assert.Equal("localhost", tab.TabBuildMachineLabel.Text);
            Assert.Equal(".drops", tab.TabDropLocationLabel.Text);
            Assert.Equal("C:\\Build\\SampleProject\\Nightly", tab.TabBuildDirectoryLabel.Text);
            Assert.Equal("Unknown", tab.TabBuildStatusLabel.Text);

            // OnColumnClick is protected and ListView has no public way to raise ColumnClick, so
            // reflection raises it to run the tab's sort handler, just as a header click would.
            MethodInfo onColumnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            onColumnClick.Invoke(tab.TabListView, new object[] { new ColumnClickEventArgs(2) });
            // The first click on the quality column sorts ascending, which puts the build with no
            // quality first; the second click reverses the order.
            Assert.Equal(new[] { "", "Rejected", "Released", "Unexamined" }, Column(tab, 2));
            onColumnClick.Invoke(tab.TabListView, new object[] { new ColumnClickEventArgs(2) });
            Assert.Equal(new[] { "Unexamined", "Released", "Rejected", "" }, Column(tab, 2));

            // Written straight to the data file as a tab-separated record ended by a newline; the
            // tab shows it only after Refresh reads the store again.
            File.AppendAllText(Path.Combine(data, "builds.txt"), "SampleProject\tNightly\tNightly_20261205.1\t100\tReleased\t2026-12-05T02:00:00\t2026-12-05T02:10:00\n");
            Click(tab, "Refresh");
            Assert.Contains("Nightly_20261205.1", Column(tab, 0));
        }

        [Fact]
        public void GroupsTheBuildsByStatusQualityAndDate()
        {
            // Seven builds, so that an item left in a cleared group would be laid out past the list.
            File.AppendAllText(Path.Combine(data, "builds.txt"),
                "SampleProject\tNightly\tNightly_20261205.1\t100\tReleased\t2026-12-05T02:00:00\t2026-12-05T02:10:00\n" +
                "SampleProject\tNightly\tNightly_20261206.1\t200\tRejected\t2026-12-06T02:00:00\t2026-12-06T02:10:00\n" +
                "SampleProject\tNightly\tNightly_20261207.1\t100\tReleased\t2026-12-07T02:00:00\t2026-12-07T02:10:00\n");
            BuildTypeTabControlItem tab = OpenTab("Nightly");
            tab.GroupBy(BuildTypeGroupBy.BuildStatus);
            // The headers follow the items, which stay newest first, from 1207 down to 1201.
            Assert.Equal(new[] { "Succeeded", "Failed", "Succeeded", "In Progress", "Stopped", "Failed", "Succeeded" }, tab.TabListView.Items.Cast<ListViewItem>().Select(i => i.Group.Header).ToArray());
            tab.GroupBy(BuildTypeGroupBy.BuildQuality);
            // A build without a quality, here Nightly_20261204.1, is put in no group.
            Assert.Null(tab.TabListView.Items[3].Group);
            Assert.Equal("Rejected", tab.TabListView.Items[5].Group.Header);
            tab.GroupBy(BuildTypeGroupBy.CompleteDate);
            // One group per completion day: seven builds on seven different days give seven
            // groups.
            Assert.Equal(7, tab.TabListView.Groups.Count);
            // The header uses the current culture's short date format, so the expected text is
            // built the same way.
            Assert.Equal(new DateTime(2026, 12, 1).ToShortDateString(), tab.TabListView.Items[6].Group.Header);
            tab.GroupBy(BuildTypeGroupBy.None);
            // None removes every group again.
            Assert.Empty(tab.TabListView.Groups);
        }

        [Fact]
        public void ExecutesCustomExecutesAndExecutesWithoutGet()
        {
            BuildTypeTabControlItem tab = OpenTab("Release Build");
            // Answering No to the question Execute asks queues nothing, so the single build stays;
            // answering Yes at the next click adds one.
            Answer(DialogResult.No);
            Click(tab, "Execute");
            Assert.Single(tab.TabListView.Items);

            Answer(DialogResult.Yes);
            Click(tab, "Execute");
            Assert.Equal(2, tab.TabListView.Items.Count);

            Answer(delegate(Form dialog)
            {
                // The Custom Execute dialog opens with the build type's machine, here localhost,
                // and the queued build keeps the machine typed over it.
                Assert.Equal("localhost", Find<TextBox>(dialog, "txtBuildMachine").Text);
                Find<TextBox>(dialog, "txtBuildMachine").Text = "buildbox";
            });
            Click(tab, "Custom Execute");
            BuildData[] builds = tab.TabBuildType.BuildsData;
            // One existing build, plus one from Execute and one from Custom Execute; the newest is
            // last in BuildsData.
            Assert.Equal(3, builds.Length);
            Assert.Equal("buildbox", builds[2].BuildMachine);

            string projFile = SampleServer.ServerFile(data, tab.TabBuildType.FileServerPath);
            Answer(DialogResult.Yes);
            Click(tab, "Execute Without Get");
            Assert.Equal(4, tab.TabBuildType.BuildsData.Length);
            // After Execute Without Get, the build type file on the server holds SkipGet False
            // again, and that round trip left two check-ins.
            Assert.Contains("<SkipGet>False</SkipGet>", File.ReadAllText(projFile));
            string[] changesets = File.ReadAllLines(Path.Combine(data, "changesets.txt"));
            // Skipping the file's first four lines leaves exactly the two new records; NextId
            // numbered them 4 and 5, starting one above the highest existing id, 3.
            Assert.Equal(new[] { "4", "5" }, changesets.Skip(4).Select(l => l.Split('\t')[0]).ToArray());
        }

        [Fact]
        public void StopsDeletesAndChangesTheQualityOfSelectedBuilds()
        {
            BuildTypeTabControlItem tab = OpenTab("Nightly");
            Select(tab, "Nightly_20261204.1", "Nightly_20261203.1");
            // With the in-progress build and another build selected, neither Delete nor Stop is
            // enabled.
            Assert.False(Button(tab, "Delete").Enabled);
            Assert.False(Button(tab, "Stop").Enabled);
            Select(tab, "Nightly_20261204.1");
            // Yes confirms the stop; the first row, Nightly_20261204.1, then shows Stopped.
            Answer(DialogResult.Yes);
            Click(tab, "Stop");
            Assert.Equal("Stopped", Column(tab, 1)[0]);

            Select(tab, "Nightly_20261204.1", "Nightly_20261203.1");
            // The new quality goes into the dialog's combo box, and the default btnOk applies it
            // to both selected builds.
            Answer(delegate(Form dialog) { Find<ComboBox>(dialog, "cmbBuildQuality").SelectedItem = "Under Investigation"; });
            Click(tab, "Change Quality");
            Assert.Equal(new[] { "Under Investigation", "Under Investigation", "Rejected", "Released" }, Column(tab, 2));
            // A separate wrapper on the same server reads both builds back with the new quality,
            // so the change was stored and not only shown.
            Assert.Equal(new[] { "Nightly_20261203.1", "Nightly_20261204.1" }, new BuildStoreWrapper("localhost").GetBuilds("SampleProject", "Nightly", "Under Investigation"));

            Select(tab, "Nightly_20261204.1", "Nightly_20261202.1");
            // Cancel at the first delete prompt leaves all four builds in place.
            Answer(DialogResult.Cancel);
            Click(tab, "Delete");
            Assert.Equal(4, tab.TabListView.Items.Count);
            // The second time, the dialog lists the two selected builds before btnOk confirms the
            // delete.
            Answer(delegate(Form dialog) { Assert.Equal(2, Find<ListView>(dialog, "lvBuilds").Items.Count); });
            Click(tab, "Delete");
            // Only the two builds that were not selected remain.
            Assert.Equal(new[] { "Nightly_20261203.1", "Nightly_20261201.1" }, Column(tab, 0));
        }

        [Fact]
        public void EditsTheBuildTypeAndSavesOrDiscards()
        {
            BuildTypeTabControlItem tab = OpenTab("Nightly");
            string projFile = SampleServer.ServerFile(data, tab.TabBuildType.FileServerPath);
            // This first edit is made and then discarded with btnCancel, so the file keeps no
            // trace of it.
            Answer(delegate(Form dialog)
            {
                // The check boxes open with the build type file's current settings.
                Assert.True(Find<CheckBox>(dialog, "chkSkipWorkItemCreation").Checked);
                Assert.True(Find<CheckBox>(dialog, "chkSkipLabel").Checked);
                Assert.False(Find<CheckBox>(dialog, "chkSkipClean").Checked);
                TextBox fieldValues = Find<TextBox>(dialog, "txtWorkItemFieldValues");
                fieldValues.Text = "Symptom=broken";
                Assert.Equal("Symptom=broken", fieldValues.Text);
                Find<TextBox>(dialog, "txtBuildMachine").Text = "buildbox";
                Find<CheckBox>(dialog, "chkSkipClean").Checked = true;
                Find<CheckBox>(dialog, "chkSkipLabel").Checked = false;
            }, "btnCancel");
            Click(tab, "Edit Build Type");
            Assert.DoesNotContain("buildbox", File.ReadAllText(projFile));

            Answer(delegate(Form dialog)
            {
                Find<TextBox>(dialog, "txtWorkItemFieldValues").Text = "Symptom=broken";
                Find<TextBox>(dialog, "txtBuildMachine").Text = "buildbox";
                Find<CheckBox>(dialog, "chkSkipClean").Checked = true;
                Find<CheckBox>(dialog, "chkSkipLabel").Checked = false;
            });
            Click(tab, "Edit Build Type");
            string saved = File.ReadAllText(projFile);
            // Saved values become elements of the build type file. A cleared SkipLabel leaves no
            // element at all, and the tab's machine label follows the saved value.
            Assert.Contains("<BuildMachine>buildbox</BuildMachine>", saved);
            Assert.Contains("<WorkItemFieldValues>Symptom=broken</WorkItemFieldValues>", saved);
            Assert.Contains("<SkipClean>True</SkipClean>", saved);
            Assert.DoesNotContain("SkipLabel", saved);
            Assert.Equal("buildbox", tab.TabBuildMachineLabel.Text);
        }

        [Fact]
        public void ShowsTheBuildTypeFileTheLogAndTheDropLocation()
        {
            // The stand-ins in stubs/bin show what they are given through xmessage; a recording
            // xmessage stands before them on the PATH.
            string bin = Path.Combine(data, ".bin");
            // The recording script copies whatever it is shown into this file, which WaitForShown
            // reads and then deletes.
            string shown = Path.Combine(data, ".shown");
            Directory.CreateDirectory(bin);
            // The loop leaves the last argument in f. A '-' means the text comes on standard
            // input; any other value names a file to copy.
            File.WriteAllText(Path.Combine(bin, "xmessage"), "#!/bin/sh\nfor a; do f=\"$a\"; done\nif [ \"$f\" = - ]; then cat > \"" + shown + "\"; else cp \"$f\" \"" + shown + "\"; fi\n");
            // The script must be executable to be run when it is found through PATH.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xmessage")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The recording directory comes first, so its xmessage is found before any other.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Path.Combine(SampleServer.RepositoryRoot, "stubs", "bin") + ":" + path);
            try
            {
                BuildTypeTabControlItem tab = OpenTab("Release Build");
                Click(tab, "View Build Type File");
                Assert.Contains("<Description>Release build", WaitForShown(shown));

                Select(tab, "Release Build_20261203.1");
                Click(tab, "View Log File");
                Assert.Contains("Build log of Release Build_20261203.1", WaitForShown(shown));

                Click(tab, "Explore Drop Location");
                Assert.Contains("BuildLog.txt", WaitForShown(shown));
            }
            finally
            {
                // PATH belongs to the whole process, so it is restored even when an assert fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        private static string WaitForShown(string shown)
        {
            // Waits up to 100 polls of 100 ms, 10 s in all, for the script to write the file.
            for (int i = 0; i < 100 && !File.Exists(shown); i++)
                System.Threading.Thread.Sleep(100);
            // The extra 200 ms lets a write that has already started finish before the file is
            // read.
            System.Threading.Thread.Sleep(200);
            // Throws FileNotFoundException if nothing was shown within the wait.
            string text = File.ReadAllText(shown);
            // Deleted so the next call waits for fresh output instead of reading this one again.
            File.Delete(shown);
            return text;
        }
    }
}
