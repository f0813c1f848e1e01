/*
 * Wraps an AeServer from OpcServers. Connect creates the server by ProgID and forwards its
 * shutdown requests, CreateSubscription opens event subscriptions on it, and Disconnect removes
 * them all. Each Subscription gets AeEvent batches on the server's thread and passes them on as
 * EventNotification arrays while its shared SubscriptionState is active. Connect must come before
 * CreateSubscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpcServers;

namespace OPC_AE_API
{
    public class OPC_AE
    {
        public delegate void ServerShutdownEventHandler(string reason);
        public delegate void EventChangedEventHandler(EventNotification[] notifications, bool refresh, bool lastRefresh);

        public static class ServerEnum
        {
            public static string[] GetLocalAeServers()
            {
                return ServerList.GetServers("localhost", typeof(AeServer));
            }
        }

        public class SubscriptionState
        {
            public int BufferTime { get; set; }
            public bool Active { get; set; }
        }

        public class SubscriptionFilters
        {
        }

        public class EventNotification
        {
            public DateTime Time { get; set; }
            public string Message { get; set; }
            public int Severity { get; set; }
        }

        public class Subscription
        {
            public event EventChangedEventHandler EventChanged;
            // The state object the subscription was created with: events are reported while it is active.
            internal SubscriptionState State;
            internal AeSubscription ServerSubscription;

            // Called from the server's thread.
            internal void Server_OnEvent(AeEvent[] events)
            {
                // Copied to a local so that a handler removed on another thread between the null
                // check and the call cannot cause a NullReferenceException.
                EventChangedEventHandler eventChanged = EventChanged;
                if (!State.Active || eventChanged == null)
                    return;
                // FromFileTime reads ev.Time as Windows file-time ticks and gives local time;
                // refresh and lastRefresh are always passed as false.
                eventChanged(events.Select(ev => new EventNotification { Time = DateTime.FromFileTime(ev.Time), Message = ev.Message, Severity = ev.Severity }).ToArray(), false, false);
            }
        }

        public event ServerShutdownEventHandler ServerShutdown;
        public string Licence { get; set; }

        AeServer server;
        List<Subscription> subscriptions = new List<Subscription>();

        public void Connect(string progId)
        {
            server = (AeServer)ServerList.CreateInstance(progId);
            server.ShutdownRequest += Server_ShutdownRequest;
        }

        /// <summary>
        /// Returns at once when not connected; otherwise each tracked subscription is removed on
        /// the server before the shutdown handler is detached.
        /// </summary>
        public void Disconnect()
        {
            if (server == null)
                return;
            foreach (Subscription subscription in subscriptions)
                server.RemoveSubscription(subscription.ServerSubscription);
            subscriptions.Clear();
            server.ShutdownRequest -= Server_ShutdownRequest;
            server = null;
        }

        /// <summary>
        /// The state is kept by reference, so changing state.Active later pauses or resumes
        /// delivery, while BufferTime is read only here; needs a prior Connect, since server is
        /// dereferenced.
        /// </summary>
        public Subscription CreateSubscription(SubscriptionState state, int maxSize)
        {
            Subscription subscription = new Subscription { State = state };
            subscription.ServerSubscription = server.CreateEventSubscription(state.BufferTime, maxSize);
            subscription.ServerSubscription.OnEvent = subscription.Server_OnEvent;
            subscriptions.Add(subscription);
            return subscription;
        }

        void Server_ShutdownRequest(string reason)
        {
            ServerShutdownEventHandler serverShutdown = ServerShutdown;
            if (serverShutdown != null)
                serverShutdown(reason);
        }
    }
}
