// Stand-in for the TFS client API (Microsoft.TeamFoundation.Build.Proxy and .Build.Common): builds
// are kept in builds.txt (Project, BuildType, BuildNumber, StatusId, Quality, StartTime,
// FinishTime, BuildMachine, BuildDirectory, DropLocation, Flavors as "Flavor|Platform;...",
// ChangeSets as "1,2"), the build qualities in qualities.txt, one a line. Status ids: 0.. in
// progress, 100.. succeeded, 200.. failed, 300.. stopped. A drop location that is not rooted lies
// under the data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace Microsoft.TeamFoundation.Build.Common
{
    public static class BuildConstants
    {
        public static class BuildStatus
        {
            public static string BuildInProgress
            {
                get { return "In Progress"; }
            }

            public static string BuildSucceeded
            {
                get { return "Succeeded"; }
            }

            public static string BuildFailed
            {
                get { return "Failed"; }
            }

            public static string BuildStopped
            {
                get { return "Stopped"; }
            }
        }
    }
}

namespace Microsoft.TeamFoundation.Build.Proxy
{
    using Microsoft.TeamFoundation.Build.Common;

    /// <summary>
    /// This class has fewer fields than the TFS BuildData, which also carries the team project,
    /// build type, start time and more. Only these fields are filled from builds.txt here.
    /// </summary>
    public class BuildData
    {
        public string BuildNumber;
        public string BuildUri;
        public int BuildStatusId;
        public string BuildStatus;
        public string BuildQuality;
        public DateTime FinishTime;
        public string BuildMachine;
        public string DropLocation;
    }

    /// <summary>
    /// Only the flavor name is kept here, and the platform part after the bar in builds.txt is
    /// dropped. The TFS class also reports the platform.
    /// </summary>
    public class PlatformFlavorData
    {
        public string FlavorName;
    }

    /// <summary>
    /// Only the changeset id is filled here. The TFS class also carries details such as the
    /// changeset's comment and who checked it in.
    /// </summary>
    public class ChangeSetData
    {
        public int ChangeSetId;
    }

    public class BuildParameters
    {
        public string TeamFoundationServer;
        public string TeamProject;
        public string BuildType;
        public string BuildMachine;
        public string BuildDirectory;
        public string DropLocation;
    }

    /// <summary>The service on the build machine, reached over .NET remoting.</summary>
    public interface IBuildAgent
    {
        bool IsBuildInProgress(string teamProject);
    }

    public class BuildStore
    {
        internal const string BuildsFile = "builds.txt";
        internal const string QualitiesFile = "qualities.txt";
        private string root;

        internal BuildStore(string root)
        {
            this.root = root;
        }

        internal static string GetUri(string teamProject, string buildNumber)
        {
            return "vstfs:///Build/Build/" + teamProject + "/" + buildNumber;
        }

        internal List<string[]> ReadBuilds()
        {
            return DataFolder.Read(root, BuildsFile);
        }

        internal void WriteBuilds(List<string[]> records)
        {
            DataFolder.Write(root, BuildsFile, records);
        }

        internal int FindBuild(List<string[]> records, string buildUri)
        {
            int index = records.FindIndex(delegate(string[] record) { return GetUri(record[0], record[2]) == buildUri; });
            if (index < 0)
                throw new ArgumentException(string.Format("Build {0} does not exist.", buildUri));
            return index;
        }

        private BuildData ToBuildData(string[] record)
        {
            string[] statuses = { BuildConstants.BuildStatus.BuildInProgress, BuildConstants.BuildStatus.BuildSucceeded,
                BuildConstants.BuildStatus.BuildFailed, BuildConstants.BuildStatus.BuildStopped };
            BuildData build = new BuildData();
            build.BuildNumber = DataFolder.Field(record, 2);
            build.BuildUri = GetUri(record[0], build.BuildNumber);
            build.BuildStatusId = DataFolder.Field(record, 3, 0);
            build.BuildStatus = statuses[Math.Min(Math.Max(build.BuildStatusId / 100, 0), statuses.Length - 1)];
            build.BuildQuality = DataFolder.Field(record, 4);
            build.FinishTime = DataFolder.ParseTime(DataFolder.Field(record, 6));
            build.BuildMachine = DataFolder.Field(record, 7);
            string drop = DataFolder.Field(record, 9);
            build.DropLocation = drop.Length == 0 || Path.IsPathRooted(drop) ? drop : Path.Combine(root, drop);
            return build;
        }

        /// <summary>An empty build type lists the builds of every build type of the project.</summary>
        public BuildData[] GetListOfBuilds(string teamProject, string buildType)
        {
            List<BuildData> builds = new List<BuildData>();
            foreach (string[] record in ReadBuilds())
            {
                if (record[0] == teamProject && (string.IsNullOrEmpty(buildType) || DataFolder.Field(record, 1) == buildType))
                    builds.Add(ToBuildData(record));
            }
            return builds.ToArray();
        }

        /// <summary>
        /// The URI is built from the project and number without looking the build up, so a build
        /// that does not exist still gets one. TFS asks the server instead.
        /// </summary>
        public string GetBuildUri(string teamProject, string buildNumber)
        {
            return GetUri(teamProject, buildNumber);
        }

        public BuildData GetBuildDetails(string buildUri)
        {
            List<string[]> records = ReadBuilds();
            return ToBuildData(records[FindBuild(records, buildUri)]);
        }

        public PlatformFlavorData[] GetPlatformFlavorsForBuild(string buildUri)
        {
            List<string[]> records = ReadBuilds();
            List<PlatformFlavorData> flavors = new List<PlatformFlavorData>();
            foreach (string text in DataFolder.Field(records[FindBuild(records, buildUri)], 10).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                PlatformFlavorData flavor = new PlatformFlavorData();
                flavor.FlavorName = text.Split('|')[0];
                flavors.Add(flavor);
            }
            return flavors.ToArray();
        }

        public ChangeSetData[] GetChangeSetsForBuild(string buildUri)
        {
            List<string[]> records = ReadBuilds();
            List<string> ids = new List<string>(DataFolder.Field(records[FindBuild(records, buildUri)], 11).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            List<ChangeSetData> changeSets = new List<ChangeSetData>();
            foreach (Changeset changeset in new VersionControlServer(root).ReadChangesets())
            {
                if (ids.Contains(changeset.ChangesetId.ToString()))
                {
                    ChangeSetData data = new ChangeSetData();
                    data.ChangeSetId = changeset.ChangesetId;
                    changeSets.Add(data);
                }
            }
            return changeSets.ToArray();
        }

        public string[] GetBuildQualities()
        {
            return DataFolder.Read(root, QualitiesFile).ConvertAll(delegate(string[] record) { return record[0].Trim(); }).ToArray();
        }

        public void UpdateBuildQuality(string buildUri, string quality)
        {
            List<string[]> records = ReadBuilds();
            int index = FindBuild(records, buildUri);
            string[] record = records[index];
            if (record.Length < 12)
                Array.Resize(ref record, 12);
            record[4] = quality;
            records[index] = record;
            WriteBuilds(records);
        }
    }

    public class BuildController
    {
        private string root;
        private BuildStore store;

        internal BuildController(string root)
        {
            this.root = root;
            store = new BuildStore(root);
        }

        /// <summary>
        /// Records a new build in progress with the given parameters, the flavors of the build
        /// type's ConfigurationToBuild items and the project's changesets since the build type's
        /// previous build; returns the new build's URI.
        /// </summary>
        public string StartBuild(BuildParameters buildParameters)
        {
            string project = buildParameters.TeamProject ?? string.Empty;
            string buildType = buildParameters.BuildType ?? string.Empty;
            string projFile = DataFolder.LocalPath(root, "$/" + project + "/TeamBuildTypes/" + buildType + "/TFSBuild.proj");
            if (project.Length == 0 || project.StartsWith(".") || !Directory.Exists(DataFolder.LocalPath(root, "$/" + project)))
                throw new ArgumentException(string.Format("Team project {0} does not exist.", project));
            if (buildType.Length == 0 || !File.Exists(projFile))
                throw new ArgumentException(string.Format("Build type {0} does not exist in team project {1}.", buildType, project));

            XmlDocument document = new XmlDocument();
            document.Load(projFile);
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace("ns", "http://schemas.microsoft.com/developer/msbuild/2003");
            List<string> flavors = new List<string>();
            foreach (XmlNode node in document.SelectNodes("/ns:Project/ns:ItemGroup/ns:ConfigurationToBuild", namespaceManager))
            {
                XmlNode flavor = node.SelectSingleNode("ns:FlavorToBuild", namespaceManager);
                XmlNode platform = node.SelectSingleNode("ns:PlatformToBuild", namespaceManager);
                flavors.Add((flavor == null ? string.Empty : flavor.InnerText) + "|" + (platform == null ? string.Empty : platform.InnerText));
            }

            List<string[]> records = store.ReadBuilds();
            DateTime now = DateTime.Now;
            DateTime previousStart = DateTime.MinValue;
            string prefix = buildType + "_" + now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".";
            int number = 1;
            foreach (string[] record in records)
            {
                if (record[0] != project || DataFolder.Field(record, 1) != buildType)
                    continue;
                DateTime start = DataFolder.ParseTime(DataFolder.Field(record, 5));
                if (start > previousStart)
                    previousStart = start;
                int previousNumber;
                if (DataFolder.Field(record, 2).StartsWith(prefix) && int.TryParse(record[2].Substring(prefix.Length), out previousNumber))
                    number = Math.Max(number, previousNumber + 1);
            }
            List<string> changeSets = new List<string>();
            foreach (Changeset changeset in new VersionControlServer(root).ReadChangesets())
            {
                bool inProject = Array.Exists(changeset.Changes, delegate(Change change) { return change.Item.ServerItem.StartsWith("$/" + project + "/"); });
                if (inProject && changeset.CreationDate > previousStart)
                    changeSets.Add(changeset.ChangesetId.ToString());
            }

            string buildNumber = prefix + number;
            string dropLocation = string.IsNullOrEmpty(buildParameters.DropLocation) ? string.Empty : buildParameters.DropLocation + "\\" + buildNumber;
            // Only a record is written here: nothing is built, and the build stays in progress
            // until StopBuild runs or builds.txt is edited. TFS instead starts the build on the
            // build machine.
            records.Add(new string[] { project, buildType, buildNumber, "0", string.Empty, DataFolder.FormatTime(now), string.Empty,
                buildParameters.BuildMachine, buildParameters.BuildDirectory, dropLocation, string.Join(";", flavors.ToArray()),
                string.Join(",", changeSets.ToArray()) });
            store.WriteBuilds(records);
            return BuildStore.GetUri(project, buildNumber);
        }

        /// <summary>Marks a build in progress as stopped; otherwise says why in failures.</summary>
        public bool StopBuild(string buildUri, out string failures)
        {
            List<string[]> records = store.ReadBuilds();
            int index = store.FindBuild(records, buildUri);
            string[] record = records[index];
            failures = null;
            if (DataFolder.Field(record, 3, 0) >= 100)
            {
                failures = string.Format("Build {0} is not in progress.", record[2]);
                return false;
            }
            if (record.Length < 12)
                Array.Resize(ref record, 12);
            // Only the recorded status changes to stopped here, and no running build process is
            // told to end. TFS has the build machine stop the build.
            record[3] = "300";
            record[6] = DataFolder.FormatTime(DateTime.Now);
            records[index] = record;
            store.WriteBuilds(records);
            return true;
        }

        public void DeleteBuild(string buildUri)
        {
            List<string[]> records = store.ReadBuilds();
            // Only the record is removed here, and the drop folder stays in place. TFS also
            // deletes the build's drop.
            records.RemoveAt(store.FindBuild(records, buildUri));
            store.WriteBuilds(records);
        }
    }
}
