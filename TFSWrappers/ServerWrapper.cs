/*
 * Holds one TeamFoundationServer and runs requests against its services. The server comes from the
 * caller, from a server name, or from the Server key of the TFSAppSettings configuration section.
 * SubscribeToWorkItemsChangeEvent builds an event filter from the project and the kind of change,
 * then subscribes a user to WorkItemChangedEvent with the given delivery settings. GetProject and
 * GetProjectNames fetch the common structure service afresh on each call and ask it for one
 * project or for the names of all projects.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Collections.Generic;

using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;

namespace TFSWrappers
{
    public class ServerWrapper
    {
        private TeamFoundationServer tfs;
        public ServerWrapper(TeamFoundationServer tfs)
        {
            this.tfs = tfs;
        }
        public ServerWrapper(string serverName)
        {
            tfs = TFSFunctions.GetServer(serverName);
        }
        /// <summary>
        /// If the section is absent, GetTFSAppSettingsSection returns null and the indexer below
        /// throws. If the Server key is missing, null is passed on to GetServer.
        /// </summary>
        public ServerWrapper(ConfigurationType configurationType)
        {
            NameValueCollection nameValueCollection = TFSFunctions.GetTFSAppSettingsSection(configurationType);
            string name = nameValueCollection[TFSConstants.ServerAppSettingsValueName];

            tfs = TFSFunctions.GetServer(name);
        }
        /// <value>
        /// Exposes a reference to the Microsoft.TeamFoundation.Client.TeamFoundationServer
        /// object in the class.
        /// </value>
        public TeamFoundationServer TFS
        {
            get
            {
                return tfs;
            }
        }
        public void SubscribeToWorkItemsChangeEvent(string userName, string project, 
            WorkItemChangeType changeType, DeliveryType type, 
            DeliverySchedule schedule, string address)
        {
            DeliveryPreference deliveryPreference = new DeliveryPreference();
            deliveryPreference.Schedule = schedule;
            deliveryPreference.Type = type;
            deliveryPreference.Address = address;

            IEventService eventService = (IEventService)tfs.GetService(typeof(IEventService));

            StringBuilder conditionStringBuilder = new StringBuilder();
            // The project name is inserted between single quotes, with each quote in it doubled so
            // that it stays part of the name.
            conditionStringBuilder.Append("PortfolioProject = '" + project.Replace("'", "''") + "'");
            // Example: project Web with Added gives PortfolioProject = 'Web' AND ChangeType =
            // 'New'. Any other change type appends no clause, so the filter then matches on the
            // project alone.
            if (changeType == WorkItemChangeType.Added)
            {
                conditionStringBuilder.Append(" AND ChangeType = 'New'");
            }
            else if (changeType == WorkItemChangeType.Changed)
            {
                conditionStringBuilder.Append(" AND ChangeType = 'Change'");
            }

            eventService.SubscribeEvent(userName, "WorkItemChangedEvent", conditionStringBuilder.ToString(), 
                deliveryPreference);
        }
        public ProjectInfo GetProject(string name)
        {
            ICommonStructureService css = (ICommonStructureService)tfs.GetService(typeof(ICommonStructureService));

            return css.GetProjectFromName(name);
        }
        public string[] GetProjectNames()
        {
            ICommonStructureService css = (ICommonStructureService)tfs.GetService(typeof(ICommonStructureService));

            ProjectInfo[] projectInfo = css.ListProjects();

            List<string> projectNames = new List<string>();

            // Names keep the order in which ListProjects returns them; no projects yields an empty
            // array.
            foreach (ProjectInfo item in projectInfo)
            {
                projectNames.Add(item.Name);
            }

            return projectNames.ToArray();
        }
    }
}
