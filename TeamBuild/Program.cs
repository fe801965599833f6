/*
 * Starts a build with one SOAP StartBuild request to the build controller whose address comes from
 * application settings. Main builds the request from settings and from that address, then sends it
 * with the current Windows identity. The helpers split and match "-name:value" style arguments and
 * print the option list.
 */
using System;

namespace TeamBuild
{
    class Program
    {
        /// <summary>
        /// Main entry point for Team Build
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            string strTFSServer = string.Empty;
            string strPortfolioProject=string.Empty;
            string strBuildMachine = string.Empty;
            string strBuildDirectory = string.Empty;

            // The address is parsed before the try block, so a malformed setting throws here
            // without setting exit code 1.
            Uri url = new Uri(Properties.Settings.Default.TeamBuild_BuildServer_BuildController);

            try
            {
                        TeamBuild.BuildServer.BuildController bc = new BuildServer.BuildController();
                        bc.Url = Properties.Settings.Default.TeamBuild_BuildServer_BuildController;
                        // Sends the Windows identity of the account running this process to the
                        // service.
                        bc.Credentials = System.Net.CredentialCache.DefaultCredentials;
                        TeamBuild.BuildServer.BuildParameters bp = new BuildServer.BuildParameters();
                        bp.TeamFoundationServer = url.Scheme + "://" + url.Host + ":" + url.Port + "/";                       
                        bp.TeamProject = Properties.Settings.Default.TeamProject;
                        bp.BuildType = Properties.Settings.Default.BuildType;
                        bp.BuildDirectory = Properties.Settings.Default.BuildDirectory;
                        // The controller's host name is also sent as the build machine.
                        bp.BuildMachine = url.Host;
                        // The returned string is discarded; the start counts as successful when no
                        // exception is thrown.
                        bc.StartBuild(bp);
            }
            catch (Exception e)
            {
                // Every failure is written to the console and ends the process with exit code 1,
                // so a calling script sees that the build did not start.
                Console.WriteLine(e.ToString());
                Environment.ExitCode = 1;
            }
        }

        private static string GetParameter(string arg)
        {
            try
            {
                // Returns the text after the first colon, e.g. "-Port:8080" gives "8080"; with no
                // colon IndexOf is -1, so "abc" comes back whole, and a null arg lands in the
                // catch and gives an empty string.
                return (arg.Substring(arg.IndexOf(":") + 1));

            }
            catch
            {
                return (string.Empty);
            }

        }

        private static bool FindParameter(string search, string find)
        {
            // Case-insensitive prefix test, so "-tfsserver:x" matches "-TFSServer".
            if (search.StartsWith(find, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Display help
        /// </summary>
        private static void DisplayHelp()
        {

            Console.WriteLine("");
            Console.WriteLine("Copyright (C) 2005 by Sam Rivers");
            Console.WriteLine("");
            Console.WriteLine("Usage : TeamBuild.exe [options]");
            Console.WriteLine("-TFSServer:<server>\t\t Team Foundation Server");
            Console.WriteLine("-PortfolioProject:<project>\t Team Project Name");
            Console.WriteLine("-BuildDirectory:<directory>\t Build directory on target");
            Console.WriteLine("-BuildMachine:<machine>\t\t Machine where item is to be built");
            Console.WriteLine("-BuildType:<buildtype>\t\t Name of the Build Type to be Executed");
            Console.WriteLine("-Port:<port> (Optional)\t\t Team System Port (8080 default)");



        }
    }
}
