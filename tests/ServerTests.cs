using System;
using System.Diagnostics;
using System.IO;
using Microsoft.TeamFoundation.Build.Proxy;
using TFSWrappers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TeamBuild.exe and the build agent, against the stand-in server on this machine.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private string data;
        private BuildServer.StandInServer server;

        public ServerTests()
        {
            data = SampleServer.Copy();
            server = new BuildServer.StandInServer();
            server.Start(BuildServer.StandInServer.DefaultUrl, BuildServer.StandInServer.DefaultAgentPort);
        }

        public void Dispose()
        {
            // A test that stops the server itself sets the field to null, so the server is not
            // stopped a second time here.
            if (server != null)
                server.Stop();
        }

        private static string RunTeamBuild(string folder)
        {
            // The executable runs under mono, and its path is quoted so that spaces in it survive.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "TeamBuild.exe") + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps the child process from blocking on a
                // full output pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void TeamBuildStartsTheConfiguredBuildOrPrintsTheFault()
        {
            string folder = Path.Combine(SampleServer.RepositoryRoot, "TeamBuild", "bin", "Debug", "net48");
            // Empty output means the configured Nightly build was queued; the entry at index 4 of
            // the Nightly list is expected to be that build, with status id 0 and this machine.
            Assert.Equal(string.Empty, RunTeamBuild(folder));
            BuildData build = new BuildStoreWrapper("localhost").BS.GetListOfBuilds("SampleProject", "Nightly")[4];
            Assert.Equal(0, build.BuildStatusId);
            Assert.Equal("localhost", build.BuildMachine);

            // A copy of the tool inside the data folder, with its config naming a build type
            // Missing, must print the fault instead of queuing a build.
            string copy = Path.Combine(data, ".teambuild");
            Directory.CreateDirectory(copy);
            File.Copy(Path.Combine(folder, "TeamBuild.exe"), Path.Combine(copy, "TeamBuild.exe"));
            File.WriteAllText(Path.Combine(copy, "TeamBuild.exe.config"),
                File.ReadAllText(Path.Combine(folder, "TeamBuild.exe.config")).Replace("<value>Nightly</value>", "<value>Missing</value>"));
            Assert.Contains("Build type Missing does not exist", RunTeamBuild(copy));
            // Six builds: the five in the sample data plus the one queued by the first run; the
            // failing run adds none.
            Assert.Equal(6, new BuildStoreWrapper("localhost").GetBuilds("SampleProject").Length);
        }

        [Fact]
        public void TheBuildAgentAnswersWhetherABuildRuns()
        {
            BuildStoreWrapper store = new BuildStoreWrapper("localhost");
            using (TFSBuildType buildType = new TFSBuildType(store, "SampleProject", "Release Build"))
            {
                // InProgress comes from the sample data alone. After StopBuild on
                // Nightly_20261204.1 the status must be NotRunning, and once the server is down it
                // must be Unknown rather than an exception.
                Assert.Equal(BuildStatus.InProgress, buildType.GetBuildStatus());
                string failures;
                ((BuildController)store.TFS.GetService(typeof(BuildController))).StopBuild(store.BS.GetBuildUri("SampleProject", "Nightly_20261204.1"), out failures);
                Assert.Equal(BuildStatus.NotRunning, buildType.GetBuildStatus());
                server.Stop();
                server = null;
                Assert.Equal(BuildStatus.Unknown, buildType.GetBuildStatus());
            }
        }
    }
}
