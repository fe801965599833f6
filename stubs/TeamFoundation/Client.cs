// Stand-in for the TFS client API (Microsoft.TeamFoundation.Client): a "server" is the data folder
// named by TFS_STANDIN_DATA; connecting fails when that folder is missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.TeamFoundation.Build.Proxy;
using Microsoft.TeamFoundation.Server;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace Microsoft.TeamFoundation.Client
{
    public interface ICredentialsProvider
    {
    }

    /// <summary>Asks nothing: the stand-in server takes any user.</summary>
    public class UICredentialsProvider : ICredentialsProvider
    {
    }

    public class TeamFoundationServer
    {
        private string name;
        private Uri uri;
        private string dataFolder;
        private Dictionary<Type, object> services = new Dictionary<Type, object>();

        public TeamFoundationServer(string name, ICredentials credentials)
        {
            this.name = name;
            uri = Uri.IsWellFormedUriString(name, UriKind.Absolute) ? new Uri(name) : new Uri("http://" + name + ":8080/");
            dataFolder = DataFolder.Root;
        }

        /// <summary>
        /// The credentials provider is ignored here; the library's constructor keeps it to ask for
        /// credentials when the server needs them.
        /// </summary>
        public TeamFoundationServer(string name, ICredentialsProvider credentialsProvider)
            : this(name, (ICredentials)null)
        {
        }

        public string Name
        {
            get { return name; }
        }

        public Uri Uri
        {
            get { return uri; }
        }

        /// <summary>
        /// This only checks that the data folder exists, whereas the library contacts the server
        /// and authenticates the user.
        /// </summary>
        public void Authenticate()
        {
            if (dataFolder.Length == 0 || !Directory.Exists(dataFolder))
                throw new WebException(string.Format("Unable to connect to Team Foundation Server {0}: its data folder '{1}' ({2}) does not exist.", name, dataFolder, DataFolder.Variable));
        }

        public void EnsureAuthenticated()
        {
            Authenticate();
        }

        public object GetService(Type serviceType)
        {
            object service;
            if (!services.TryGetValue(serviceType, out service))
            {
                if (serviceType == typeof(IEventService))
                    service = new EventService(dataFolder);
                else if (serviceType == typeof(ICommonStructureService))
                    service = new CommonStructureService(dataFolder);
                else if (serviceType == typeof(VersionControlServer))
                    service = new VersionControlServer(dataFolder);
                else if (serviceType == typeof(BuildStore))
                    service = new BuildStore(dataFolder);
                else if (serviceType == typeof(BuildController))
                    service = new BuildController(dataFolder);
                services[serviceType] = service;
            }
            return service;
        }
    }
}
