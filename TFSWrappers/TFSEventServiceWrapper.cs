/*
 * Holds a TeamFoundationServer and its IEventService, fetched once in whichever constructor runs,
 * and uses them to list, create and remove event subscriptions. The server is resolved as in
 * ServerWrapper: an existing server, a server name, or the Server key of the TFSAppSettings
 * section. The static methods return the member names of the delivery enums.
 */
using System;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.Server;
using System.Collections.Specialized;
namespace TFSWrappers
{
    public class TFSEventServiceWrapper
    {

        private TeamFoundationServer tfs;
        private IEventService eventService;
        public TFSEventServiceWrapper(ConfigurationType configurationType)
        {
            NameValueCollection nameValueCollection = TFSFunctions.GetTFSAppSettingsSection(configurationType);
            string name = nameValueCollection[TFSConstants.ServerAppSettingsValueName];

            tfs = TFSFunctions.GetServer(name);

            eventService = (IEventService)tfs.GetService(typeof(IEventService));
        }
        public TFSEventServiceWrapper(string serverName)
        {
            tfs = TFSFunctions.GetServer(serverName);
            eventService = (IEventService)tfs.GetService(typeof(IEventService));
        }
        public TFSEventServiceWrapper(TeamFoundationServer tfs)
        {
            this.tfs = tfs;
            eventService = (IEventService)tfs.GetService(typeof(IEventService));
        }
        public TeamFoundationServer TFS
        {
            get
            {
                return tfs;
            }
        }
        public IEventService EventService
        {
            get
            {
                return eventService;
            }
        }
        public Subscription[] GetSubscriptions()
        {
            return eventService.EventSubscriptions(Environment.UserDomainName + "\\" + Environment.UserName);
        }
        public Subscription[] GetSubscriptions(string user)
        {
            return eventService.EventSubscriptions(user);
        }
        public static string[] GetDeliverySchedules()
        {
            // Enum.GetNames lists the names in declaration order, and each name parses back with
            // Enum.Parse.
            return Enum.GetNames(typeof(DeliverySchedule));
        }
        public static string[] GetDeliveryTypes()
        {
            return Enum.GetNames(typeof(DeliveryType));
        }
        public void DeleteSubscription(Subscription subscription)
        {
            eventService.UnsubscribeEvent(subscription.ID);
        }
        public void SaveSubscription(Subscription subscription)
        {
            // Passes the subscriber, event type, condition, delivery preference and tag to
            // SubscribeEvent. The subscription's ID is not passed, and nothing is unsubscribed
            // first.
            eventService.SubscribeEvent(subscription.Subscriber, subscription.EventType, 
                subscription.ConditionString, subscription.DeliveryPreference, subscription.Tag);
        }

    }
}
