// Stand-in, not a real OPC AE server: event subscriptions with a buffer time, each getting a tracking
// event for every value written through the DA stand-in, sent from a timer thread.
using System;
using System.Collections.Generic;
using System.Threading;

namespace OpcServers
{
    public class AeEvent
    {
        public long Time;
        public string Message;
        public int Severity;
    }

    public class AeServer : OpcServer
    {
        static List<AeSubscription> subscriptions = new List<AeSubscription>();

        public AeSubscription CreateEventSubscription(int bufferTime, int maxSize)
        {
            AeSubscription subscription = new AeSubscription(bufferTime, maxSize);
            lock (subscriptions)
                subscriptions.Add(subscription);
            return subscription;
        }

        public void RemoveSubscription(AeSubscription subscription)
        {
            subscription.Stop();
            lock (subscriptions)
                subscriptions.Remove(subscription);
        }

        internal static void Track(string message)
        {
            // Every event gets severity 500 here; in OPC AE the event source sets the severity,
            // from 1 to 1000.
            AeEvent ev = new AeEvent { Time = DateTime.Now.ToFileTime(), Message = message, Severity = 500 };
            lock (subscriptions)
                foreach (AeSubscription subscription in subscriptions)
                    subscription.Add(ev);
        }
    }

    public class AeSubscription
    {
        List<AeEvent> pending = new List<AeEvent>();
        int maxSize;
        Timer timer;
        // Set by the client to get the events.
        public Action<AeEvent[]> OnEvent;

        internal AeSubscription(int bufferTime, int maxSize)
        {
            this.maxSize = maxSize;
            timer = new Timer(Send, null, bufferTime, bufferTime);
        }

        internal void Add(AeEvent ev)
        {
            lock (pending)
                pending.Add(ev);
        }

        // Timer: sends what the buffer time gathered, at most maxSize events (0: all).
        void Send(object state)
        {
            Action<AeEvent[]> onEvent = OnEvent;
            AeEvent[] events;
            lock (pending)
            {
                int count = maxSize > 0 ? Math.Min(maxSize, pending.Count) : pending.Count;
                if (onEvent == null || count == 0)
                    return;
                events = pending.GetRange(0, count).ToArray();
                pending.RemoveRange(0, count);
            }
            onEvent(events);
        }

        internal void Stop()
        {
            timer.Dispose();
        }
    }
}
