// Stand-in for the TFS client API (Microsoft.TeamFoundation.Server): team projects are the data
// folder's top-level folders; event subscriptions are kept in subscriptions.txt
// (ID, Subscriber, EventType, Condition, DeliveryType, Schedule, Address, Tag).
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.TeamFoundation.Server
{
    public enum DeliveryType
    {
        EmailHtml,
        EmailPlaintext,
        Soap
    }

    public enum DeliverySchedule
    {
        Immediate,
        Daily,
        Weekly
    }

    public class DeliveryPreference
    {
        public DeliverySchedule Schedule;
        public DeliveryType Type;
        public string Address;
    }

    public class Subscription
    {
        public int ID;
        public string Subscriber;
        public string EventType;
        public string ConditionString;
        public DeliveryPreference DeliveryPreference;
        public string Tag;
    }

    public interface IEventService
    {
        int SubscribeEvent(string userId, string eventType, string filterExpression, DeliveryPreference preferences);
        int SubscribeEvent(string userId, string eventType, string filterExpression, DeliveryPreference preferences, string classification);
        void UnsubscribeEvent(int subscriptionId);
        Subscription[] EventSubscriptions(string userId);
    }

    public class ProjectInfo
    {
        public string Name;
    }

    public interface ICommonStructureService
    {
        ProjectInfo[] ListProjects();
        ProjectInfo GetProjectFromName(string projectName);
    }

    /// <summary>
    /// Subscriptions are only stored in the data folder's file, and nothing here delivers an event,
    /// whereas the library's server sends notices to the given address.
    /// </summary>
    internal class EventService : IEventService
    {
        private const string FileName = "subscriptions.txt";
        private string root;

        public EventService(string root)
        {
            this.root = root;
        }

        public int SubscribeEvent(string userId, string eventType, string filterExpression, DeliveryPreference preferences)
        {
            return SubscribeEvent(userId, eventType, filterExpression, preferences, string.Empty);
        }

        public int SubscribeEvent(string userId, string eventType, string filterExpression, DeliveryPreference preferences, string classification)
        {
            List<string[]> records = DataFolder.Read(root, FileName);
            int id = DataFolder.NextId(records);
            records.Add(new string[] { id.ToString(), userId, eventType, filterExpression, preferences.Type.ToString(),
                preferences.Schedule.ToString(), preferences.Address, classification });
            DataFolder.Write(root, FileName, records);
            return id;
        }

        public void UnsubscribeEvent(int subscriptionId)
        {
            List<string[]> records = DataFolder.Read(root, FileName);
            records.RemoveAll(delegate(string[] record) { return DataFolder.Field(record, 0, 0) == subscriptionId; });
            DataFolder.Write(root, FileName, records);
        }

        public Subscription[] EventSubscriptions(string userId)
        {
            List<Subscription> subscriptions = new List<Subscription>();
            foreach (string[] record in DataFolder.Read(root, FileName))
            {
                if (string.Compare(DataFolder.Field(record, 1), userId, true) != 0)
                    continue;
                Subscription subscription = new Subscription();
                subscription.ID = DataFolder.Field(record, 0, 0);
                subscription.Subscriber = record[1];
                subscription.EventType = DataFolder.Field(record, 2);
                subscription.ConditionString = DataFolder.Field(record, 3);
                subscription.DeliveryPreference = new DeliveryPreference();
                subscription.DeliveryPreference.Type = (DeliveryType)Enum.Parse(typeof(DeliveryType), DataFolder.Field(record, 4));
                subscription.DeliveryPreference.Schedule = (DeliverySchedule)Enum.Parse(typeof(DeliverySchedule), DataFolder.Field(record, 5));
                subscription.DeliveryPreference.Address = DataFolder.Field(record, 6);
                subscription.Tag = DataFolder.Field(record, 7);
                subscriptions.Add(subscription);
            }
            return subscriptions.ToArray();
        }
    }

    internal class CommonStructureService : ICommonStructureService
    {
        private string root;

        public CommonStructureService(string root)
        {
            this.root = root;
        }

        /// <summary>
        /// Projects are the data folder's top-level folders not starting with '.', sorted by name
        /// ignoring case. ProjectInfo carries only a name, unlike the library's, which also has Uri
        /// and Status.
        /// </summary>
        public ProjectInfo[] ListProjects()
        {
            List<ProjectInfo> projects = new List<ProjectInfo>();
            string[] folders = Directory.GetDirectories(root);
            Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                if (!name.StartsWith("."))
                    projects.Add(GetProjectFromName(name));
            }
            return projects.ToArray();
        }

        public ProjectInfo GetProjectFromName(string projectName)
        {
            if (projectName == null || projectName.StartsWith(".") || !Directory.Exists(Path.Combine(root, projectName)))
                throw new ArgumentException(string.Format("Team project {0} does not exist.", projectName));
            ProjectInfo project = new ProjectInfo();
            project.Name = projectName;
            return project;
        }
    }
}
