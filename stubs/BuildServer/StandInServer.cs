// Stand-in server program for what runs on other machines, both on the TFS stand-in's data folder
// (TFS_STANDIN_DATA):
// - the build controller web service (SOAP over HTTP) that TeamBuild.exe calls: a StartBuild
//   request starts the build through the stand-in's build controller and answers with its URI; a
//   request it can't serve answers with a SOAP fault;
// - the build agent of the build machine, reached over .NET remoting at
//   tcp://<BuildMachine>:9191/<full name of IBuildAgent>, that answers whether a build of a team
//   project is in progress.
// Usage: BuildServer.exe [controller URL] [agent port]
using System;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using System.Xml;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Client;

namespace BuildServer
{
    /// <summary>
    /// A real build agent knows the builds running on its own machine, but this one reads the
    /// shared builds file. Any build of the project with a status id below 100 counts as in
    /// progress, whatever build machine the record names.
    /// </summary>
    public class BuildAgent : MarshalByRefObject, IBuildAgent
    {
        public bool IsBuildInProgress(string teamProject)
        {
            BuildStore store = (BuildStore)StandInServer.Connect().GetService(typeof(BuildStore));
            return Array.Exists(store.GetListOfBuilds(teamProject, string.Empty), delegate(BuildData build) { return build.BuildStatusId < 100; });
        }
    }

    public class StandInServer
    {
        public const string DefaultUrl = "http://localhost:8080/Build/BuildController.asmx";
        public const int DefaultAgentPort = 9191;
        private const string ServiceNamespace = "http://tempuri.org/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private HttpListener listener;
        private TcpChannel channel;

        public static void Main(string[] args)
        {
            StandInServer server = new StandInServer();
            server.Start(args.Length > 0 ? args[0] : DefaultUrl, args.Length > 1 ? int.Parse(args[1]) : DefaultAgentPort);
            Console.WriteLine("Build controller at {0}, build agent on port {1}, data in {2}.", args.Length > 0 ? args[0] : DefaultUrl,
                args.Length > 1 ? args[1] : DefaultAgentPort.ToString(), Environment.GetEnvironmentVariable("TFS_STANDIN_DATA"));
            Thread.Sleep(Timeout.Infinite);
        }

        internal static TeamFoundationServer Connect()
        {
            TeamFoundationServer tfs = new TeamFoundationServer("localhost", (ICredentials)null);
            tfs.Authenticate();
            return tfs;
        }

        public void Start(string url, int agentPort)
        {
            // An empty name lets the channel stand beside the client channel of the same process.
            System.Collections.Hashtable properties = new System.Collections.Hashtable();
            properties["port"] = agentPort;
            properties["name"] = string.Empty;
            channel = new TcpChannel(properties, null, null);
            ChannelServices.RegisterChannel(channel, false);
            if (RemotingConfiguration.GetRegisteredWellKnownServiceTypes().Length == 0)
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(BuildAgent), typeof(IBuildAgent).FullName, WellKnownObjectMode.SingleCall);

            Uri uri = new Uri(url);
            listener = new HttpListener();
            // Only the scheme, host and port are registered, so a request to any path on that port
            // reaches Answer. The real controller answers only at its own .asmx address.
            listener.Prefixes.Add(uri.GetLeftPart(UriPartial.Authority) + "/");
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
            ChannelServices.UnregisterChannel(channel);
        }

        /// <summary>
        /// Requests are answered one at a time on this single background thread, so a slow
        /// StartBuild holds up the next request. The real IIS-hosted service serves requests in
        /// parallel.
        /// </summary>
        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlNamespaceManager namespaces = new XmlNamespaceManager(request.NameTable);
                namespaces.AddNamespace("soap", SoapNamespace);
                namespaces.AddNamespace("b", ServiceNamespace);
                XmlNode parameters = request.SelectSingleNode("/soap:Envelope/soap:Body/b:StartBuild/b:buildParameters", namespaces);
                if (parameters == null)
                    throw new InvalidOperationException("The build controller serves StartBuild only.");

                BuildParameters buildParameters = new BuildParameters();
                buildParameters.TeamFoundationServer = Text(parameters, "TeamFoundationServer", namespaces);
                buildParameters.TeamProject = Text(parameters, "TeamProject", namespaces);
                buildParameters.BuildType = Text(parameters, "BuildType", namespaces);
                buildParameters.BuildMachine = Text(parameters, "BuildMachine", namespaces);
                buildParameters.BuildDirectory = Text(parameters, "BuildDirectory", namespaces);
                buildParameters.DropLocation = Text(parameters, "DropLocation", namespaces);
                string buildUri = ((BuildController)Connect().GetService(typeof(BuildController))).StartBuild(buildParameters);
                Console.WriteLine("Started {0}", buildUri);

                body = "<StartBuildResponse xmlns=\"" + ServiceNamespace + "\"><StartBuildResult>" + System.Security.SecurityElement.Escape(buildUri) + "</StartBuildResult></StartBuildResponse>";
                context.Response.StatusCode = 200;
            }
            catch (Exception exception)
            {
                Console.WriteLine("Fault: {0}", exception.Message);
                body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(exception.Message) + "</faultstring></soap:Fault>";
                context.Response.StatusCode = 500;
            }
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Text(XmlNode parameters, string name, XmlNamespaceManager namespaces)
        {
            XmlNode node = parameters.SelectSingleNode("b:" + name, namespaces);
            return node == null ? null : node.InnerText;
        }
    }
}
