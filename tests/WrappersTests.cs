using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.Win32;
using TFSWrappers;
using Xunit;

namespace Tests
{
    public class WrappersTests
    {
        [Fact]
        public void ConnectsByNameThroughThePickerAndFromTheConfigSection()
        {
            // Copy also sets TFS_STANDIN_DATA, so the lookups and configuration-based constructors
            // below read the fresh data.
            SampleServer.Copy();
            Assert.Equal("localhost", TFSFunctions.GetServer("localhost").Name);
            Assert.Equal(new[] { "SampleProject", "SampleProject.Web" }, new ServerWrapper(ConfigurationType.WindowsApplication).GetProjectNames());
            Assert.Equal("SampleProject", new BuildStoreWrapper(ConfigurationType.WindowsApplication).Project);

            // The answer is queued before GetServerDialog because that call blocks in the dialog's
            // modal loop; typing a name and setting DialogResult closes the picker.
            SampleServer.Answer(delegate(Form picker)
            {
                picker.Controls.Find("serverTextBox", true)[0].Text = "buildserver";
                picker.DialogResult = DialogResult.OK;
            });
            Assert.Equal("buildserver", TFSFunctions.GetServerDialog().Name);

            SampleServer.Answer(delegate(Form picker) { picker.DialogResult = DialogResult.Cancel; });
            // A cancelled picker gives null instead of a server.
            Assert.Null(TFSFunctions.GetServerDialog());
        }

        [Fact]
        public void AServerWithoutItsDataFolderFailsToConnect()
        {
            // The GUID-named temp folder is never created, so the data folder is absent and
            // connecting is expected to fail with a WebException.
            Environment.SetEnvironmentVariable("TFS_STANDIN_DATA", Path.Combine(Path.GetTempPath(), "no-such-server-" + Guid.NewGuid()));
            Assert.Throws<WebException>(() => TFSFunctions.GetServer("localhost"));
        }

        [Fact]
        public void ListsAndGetsTeamProjects()
        {
            SampleServer.Copy();
            ServerWrapper server = new ServerWrapper("localhost");
            Assert.Equal(new[] { "SampleProject", "SampleProject.Web" }, server.GetProjectNames());
            Assert.Equal("SampleProject", server.GetProject("SampleProject").Name);
        }

        [Fact]
        public void SubscribesListsSavesAndDeletesWorkItemSubscriptions()
        {
            SampleServer.Copy();
            TFSEventServiceWrapper events = new TFSEventServiceWrapper("localhost");
            // Two subscriptions for the same user: Added with daily HTML mail, and Both with
            // immediate SOAP delivery to a URL.
            new ServerWrapper(events.TFS).SubscribeToWorkItemsChangeEvent("DOMAIN\\dev", "SampleProject",
                WorkItemChangeType.Added, DeliveryType.EmailHtml, DeliverySchedule.Daily, "dev@example.com");
            new ServerWrapper(events.TFS).SubscribeToWorkItemsChangeEvent("DOMAIN\\dev", "SampleProject",
                WorkItemChangeType.Both, DeliveryType.Soap, DeliverySchedule.Immediate, "http://localhost/notify");

            Subscription[] subscriptions = events.GetSubscriptions("DOMAIN\\dev");
            // Added adds a ChangeType = 'New' clause to the condition, while Both leaves the
            // condition at the project alone.
            Assert.Equal(new[] { "PortfolioProject = 'SampleProject' AND ChangeType = 'New'", "PortfolioProject = 'SampleProject'" },
                subscriptions.Select(s => s.ConditionString).ToArray());
            Assert.Equal("dev@example.com", subscriptions[0].DeliveryPreference.Address);
            Assert.Equal(DeliverySchedule.Daily, subscriptions[0].DeliveryPreference.Schedule);

            // Saving and then deleting both originals leaves one subscription with a new ID but
            // the same condition, so SaveSubscription stores a new subscription rather than
            // updating the one passed in.
            events.SaveSubscription(subscriptions[0]);
            events.DeleteSubscription(subscriptions[0]);
            events.DeleteSubscription(subscriptions[1]);
            Subscription saved = Assert.Single(events.GetSubscriptions("DOMAIN\\dev"));
            Assert.NotEqual(subscriptions[0].ID, saved.ID);
            Assert.Equal(subscriptions[0].ConditionString, saved.ConditionString);
            Assert.Contains("Daily", TFSEventServiceWrapper.GetDeliverySchedules());
            Assert.Contains("Soap", TFSEventServiceWrapper.GetDeliveryTypes());
        }

        [Fact]
        public void ListsFoldersFilesAndWorkspaces()
        {
            SampleServer.Copy();
            SourceControlWrapper sourceControl = new SourceControlWrapper("localhost");
            // The non-recursive folder list holds the folder itself followed by its direct
            // children.
            Assert.Equal(new[] { "$/SampleProject", "$/SampleProject/src", "$/SampleProject/TeamBuildTypes" }, sourceControl.GetFolders("$/SampleProject", false));
            Assert.Equal(new[] { "$/SampleProject/SampleProject.sln" }, sourceControl.GetFiles("$/SampleProject", "*.sln", true));
            Assert.Empty(sourceControl.GetFiles("$/SampleProject", "*.sln", false).Where(f => f.Contains("/src/")));
            Assert.Equal(2, sourceControl.GetFiles("$/SampleProject/TeamBuildTypes", "*.proj", true).Length);

            // The temporary workspace is looked up by name through a second wrapper.
            Workspace workspace = sourceControl.CreateTempWorkspace();
            Assert.NotNull(new WorkspaceWrapper("localhost", workspace.Name).WS);
            sourceControl.DeleteWorkspace(workspace.Name);
            // A workspace that no longer exists gives a wrapper whose WS is null rather than an
            // exception.
            Assert.Null(new WorkspaceWrapper("localhost", workspace.Name).WS);
        }

        [Fact]
        public void MapsGetsChecksOutInUndoesAndDeletesFiles()
        {
            string data = SampleServer.Copy();
            SourceControlWrapper sourceControl = new SourceControlWrapper("localhost");
            WorkspaceWrapper workspace = new WorkspaceWrapper(sourceControl.TFS, sourceControl.CreateTempWorkspace().Name);
            string serverPath = "$/SampleProject/src/Program.cs";
            // GetTempFileName creates an empty file that GetLatestVersion then fills from the
            // server.
            string localPath = Path.GetTempFileName();

            workspace.GetLatestVersion(serverPath, localPath);
            Assert.Contains("Sample", File.ReadAllText(localPath));

            workspace.CheckOutFile(serverPath, true, true);
            File.WriteAllText(localPath, "edited");
            // Undoing the checkout puts the server text back over the local edit.
            workspace.UndoCheckOutFile(serverPath);
            Assert.Contains("Sample", File.ReadAllText(localPath));

            // This overload takes the local path. The check-in then writes the edited text into
            // the server file in the data copy and leaves the path unmapped.
            workspace.CheckOutFile(serverPath, localPath, false, false);
            File.WriteAllText(localPath, "edited");
            workspace.CheckInFile(serverPath, "Edit the sample", true);
            Assert.Equal("edited", File.ReadAllText(SampleServer.ServerFile(data, serverPath)));
            Assert.False(workspace.WS.IsServerPathMapped(serverPath));
            // The check-in becomes changeset 4, the next one after the sample data's 1 to 3, and
            // the delete below becomes changeset 5.
            Change change = Assert.Single(sourceControl.GetChangeSetChanges(4));
            Assert.Equal(serverPath, change.Item.ServerItem);

            workspace.Delete(serverPath, localPath, "Remove the sample");
            Assert.False(File.Exists(SampleServer.ServerFile(data, serverPath)));
            Assert.Equal(ChangeType.Delete, sourceControl.GetChangeSetChanges(5)[0].ChangeType);
        }

        [Fact]
        public void ReadsAndFiltersTheBuildStore()
        {
            SampleServer.Copy();
            BuildStoreWrapper store = new BuildStoreWrapper("localhost", "SampleProject");
            Assert.Equal(new[] { "Nightly", "Release Build" }, store.GetBuildTypes("SampleProject"));
            // The sample data holds five builds. The filters below take type, quality and status,
            // and an empty string leaves that filter open, so "Stopped" alone matches one build.
            Assert.Equal(5, store.GetBuilds("SampleProject").Length);
            Assert.Equal(new[] { "Nightly_20261202.1" }, store.GetBuilds("SampleProject", "Nightly", "rejected"));
            Assert.Equal(new[] { "Nightly_20261203.1" }, store.GetBuilds("SampleProject", "", "", "Stopped"));
            Assert.Contains("Released", store.GetBuildQualities());
            Assert.Equal(new[] { "In Progress", "Succeeded", "Failed", "Stopped" }, BuildStoreWrapper.GetBuildStatuses());
            Assert.Equal(new[] { "Debug", "Release" }, store.GetBuildFlavors("SampleProject", "Nightly_20261201.1"));
            Assert.EndsWith("Nightly_20261201.1", store.GetBuildDropLocation("SampleProject", "Nightly_20261201.1"));
            // This overload finds the build by its number alone, without a project.
            Assert.Equal(new[] { 1, 2, 3 }, store.GetBuildChangeSets("Release Build_20261203.1").Select(c => c.ChangeSetId).ToArray());

            // The new quality is written through the store and read back from it.
            store.UpdateBuildQuality("SampleProject", "Nightly_20261201.1", "Rejected");
            Assert.Equal("Rejected", store.GetBuildQuality("SampleProject", "Nightly_20261201.1"));
        }

        [Fact]
        public void EditsTheBuildTypeFile()
        {
            string data = SampleServer.Copy();
            string serverFile = SampleServer.ServerFile(data, "$/SampleProject/TeamBuildTypes/Nightly/TFSBuild.proj");
            using (TFSBuildType buildType = new TFSBuildType("localhost", "SampleProject", "Nightly"))
            {
                // Properties come from the Nightly TFSBuild.proj; SkipLabel is present in that
                // file and SkipClean is not.
                Assert.Equal("localhost", buildType.BuildMachine.PropertyValue);
                Assert.Equal("$/SampleProject", buildType.SolutionRoot);
                Assert.True(buildType.AdvancedProperties.SkipLabel.Exists);
                Assert.False(buildType.AdvancedProperties.SkipClean.Exists);

                // Loads the same file directly to check the lower-level item-group and attribute
                // classes, with the project namespace registered under the prefix that the XPath
                // constants use.
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.Load(serverFile);
                System.Xml.XmlNamespaceManager namespaces = new System.Xml.XmlNamespaceManager(document.NameTable);
                namespaces.AddNamespace(Constants.NamespacePrefix, Constants.NamespaceUri);
                // Items[1] is the second configuration entry, Release|Any CPU, whose child nodes
                // are read by name.
                BuildTypeItemGroupItem configuration = new BuildTypeItemGroup(document, namespaces, Constants.ConfigurationToBuildXPath).Items[1];
                Assert.Equal("Release|Any CPU", configuration.Include);
                Assert.Equal("Release", configuration.ChildProperties[Constants.FlavorNodeName]);
                BuildTypePropertyAttribute metaDataFile = new BuildTypePropertyAttribute(document, namespaces, Constants.MetaDataFileXPath, Constants.IncludeAttributeName);
                Assert.Equal("$(SolutionRoot)\\SampleProject.vsmdi", metaDataFile.Value);
                // An XPath that matches no node gives a null value, not an exception.
                Assert.Null(new BuildTypePropertyAttribute(document, namespaces, Constants.TestListXPath + "/ns:None", Constants.IncludeAttributeName).Value);

                // Edits made between StartEdit and CancelEdit are dropped, so SkipClean stays
                // absent.
                buildType.StartEdit();
                buildType.AdvancedProperties.SkipClean.PropertyValue = "True";
                buildType.AdvancedProperties.SkipLabel.Remove();
                buildType.CancelEdit();
                Assert.False(buildType.AdvancedProperties.SkipClean.Exists);

                buildType.StartEdit();
                buildType.AdvancedProperties.SkipClean.PropertyValue = "True";
                buildType.AdvancedProperties.SkipLabel.Remove();
                buildType.Description.PropertyValue = "Edited";
                // Save writes the server file in the data copy, which is read back after the using
                // block.
                buildType.Save();
            }
            string saved = File.ReadAllText(serverFile);
            Assert.Contains("<SkipClean>True</SkipClean>", saved);
            Assert.DoesNotContain("SkipLabel", saved);
            Assert.Contains("<Description>Edited</Description>", saved);
        }

        [Fact]
        public void APropertyEditedAndEditedBackKeepsTheOriginalText()
        {
            string data = SampleServer.Copy();
            using (TFSBuildType buildType = new TFSBuildType("localhost", "SampleProject", "Nightly"))
            {
                // Changing the value and then setting it back must leave the original text in the
                // saved file.
                string original = buildType.Description.PropertyValue;
                buildType.StartEdit();
                buildType.Description.PropertyValue = "Changed";
                Assert.Equal("Changed", buildType.Description.PropertyValue);
                buildType.Description.PropertyValue = original;
                buildType.Save();
                Assert.Contains("<Description>" + original + "</Description>", File.ReadAllText(SampleServer.ServerFile(data, buildType.FileServerPath)));
            }
        }

        [Fact]
        public void StartsBuildsAndMakesTheBuildTypeResumable()
        {
            string data = SampleServer.Copy();
            BuildStoreWrapper store = new BuildStoreWrapper("localhost");
            using (TFSBuildType buildType = new TFSBuildType(store, "SampleProject", "Nightly"))
            {
                // Execute queues a build and returns its URI. A new build has status id 0 and
                // takes its machine and flavors from the build type.
                string uri = buildType.Execute();
                BuildData build = store.BS.GetBuildDetails(uri);
                Assert.Equal(0, build.BuildStatusId);
                Assert.Equal("localhost", build.BuildMachine);
                Assert.Equal(new[] { "Debug", "Release" }, store.GetBuildFlavors("SampleProject", build.BuildNumber));
                Assert.Empty(store.GetBuildChangeSets("SampleProject", build.BuildNumber));

                // Setting Resumable writes SkipGet into the server file at once, with no Save
                // call.
                buildType.Resumable = true;
                Assert.Contains("<SkipGet>True</SkipGet>", File.ReadAllText(SampleServer.ServerFile(data, buildType.FileServerPath)));
                buildType.Resumable = false;
                Assert.Contains("<SkipGet>False</SkipGet>", File.ReadAllText(SampleServer.ServerFile(data, buildType.FileServerPath)));

                // This overload takes the build machine and a drop folder; the drop "custom" lands
                // under the data folder, followed by the build number.
                BuildData custom = store.BS.GetBuildDetails(buildType.Execute("buildbox", "custom"));
                Assert.Equal("buildbox", custom.BuildMachine);
                Assert.Equal(Path.Combine(data, "custom\\" + custom.BuildNumber), custom.DropLocation);
                // Changesets 4 and 5 follow the sample data's 1 to 3; the two Resumable writes are
                // made between the first build and this one.
                Assert.Equal(new[] { 4, 5 }, store.GetBuildChangeSets("SampleProject", custom.BuildNumber).Select(c => c.ChangeSetId).ToArray());
            }
            // The all-build-types value is not a single build type, so Execute must throw an
            // ApplicationException.
            Assert.Throws<ApplicationException>(() => new TFSBuildType(store, "SampleProject", Constants.AllBuildTypes).Execute());
        }

        [Fact]
        public void ReadsTheMSBuildFolderFromTheRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(TFSFunctions.FrameworkRootRegistryKey))
            {
                object installRoot = key.GetValue(TFSFunctions.InstallRootRegistryValue);
                if (installRoot == null)
                    key.SetValue(TFSFunctions.InstallRootRegistryValue, "C:\\Windows\\Microsoft.NET\\Framework");
                try
                {
                    // The expected path is InstallRoot with the v2.0.50727 folder appended.
                    Assert.Equal(key.GetValue(TFSFunctions.InstallRootRegistryValue) + "\\v2.0.50727", TFSFunctions.GetMSBuildBinPath());
                }
                finally
                {
                    // The value is removed only when this test wrote it, so an existing setting
                    // stays in place.
                    if (installRoot == null)
                        key.DeleteValue(TFSFunctions.InstallRootRegistryValue);
                }
            }
        }
    }
}
