/*
 * Wraps a DaServer from OpcServers behind a group-and-item API. AddGroup creates a named group and
 * makes it the target of later Add_ItemRange calls, which give each item a client handle from a
 * running counter and record it in clientItems and OPCItems. Read and Write batch items by group
 * and copy per-item results back. IsSubscribed attaches Group_DataChange, which maps handles from
 * the server's thread back to items and raises DataChanged, and Disconnect removes every group and
 * clears this state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpcServers;

namespace OPC_DA_API
{
    public class OPC_DA
    {
        public class OPCItem
        {
            public OPCItem(string itemId)
            {
                ItemID = itemId;
            }

            public string ItemID { get; private set; }
            public int Error { get; set; }
            public object DataValue { get; set; }
            public short Quality { get; set; }
            /// <summary>
            /// Kept as the raw long the server supplies; no DateTime conversion is done here.
            /// </summary>
            public long Timestamp { get; set; }
            internal DaGroup Group;
            internal int ServerHandle;
        }

        public class OPCItemList : List<OPCItem>
        {
        }

        public class EventArgs_DataChange : EventArgs
        {
            public OPCItemList Items { get; set; }
        }

        public class EventArgs_ShutdownRequest : EventArgs
        {
        }

        public delegate void Event_DataChange(object sender, EventArgs_DataChange e);

        public event Event_DataChange DataChanged;
        public event EventHandler<EventArgs_ShutdownRequest> ShutdownRequested;
        public string Licence { get; set; }
        public OPCItemList OPCItems = new OPCItemList();

        DaServer server;
        Dictionary<string, DaGroup> groups = new Dictionary<string, DaGroup>();
        /// <summary>
        /// Target group of Add_ItemRange: the most recently added group, or null after that group
        /// is removed or after Disconnect.
        /// </summary>
        DaGroup lastGroup;
        /// <summary>
        /// Maps client handle to item; locked because Group_DataChange reads it on the server's
        /// thread.
        /// </summary>
        Dictionary<int, OPCItem> clientItems = new Dictionary<int, OPCItem>();
        /// <summary>
        /// Starts at 1 and is never reset, so handles are not reused, even across Disconnect.
        /// </summary>
        int nextClientHandle = 1;

        public static string[] GetDAServers(string host)
        {
            return ServerList.GetServers(host, typeof(DaServer));
        }

        public void Connect(string progId)
        {
            server = (DaServer)ServerList.CreateInstance(progId);
            server.ShutdownRequest += Server_ShutdownRequest;
        }

        public void Disconnect()
        {
            if (server == null)
                return;
            foreach (DaGroup group in groups.Values)
                server.RemoveGroup(group);
            groups.Clear();
            lastGroup = null;
            OPCItems.Clear();
            lock (clientItems)
                clientItems.Clear();
            server.ShutdownRequest -= Server_ShutdownRequest;
            server = null;
        }

        /// <summary>
        /// Any nonzero active makes the group active; a duplicate name makes groups.Add throw
        /// ArgumentException.
        /// </summary>
        public void AddGroup(string name, int active, int updateRate)
        {
            DaGroup group = server.AddGroup(name, active != 0, updateRate);
            groups.Add(name, group);
            lastGroup = group;
        }

        public void RemoveGroup(string name)
        {
            // An unknown name throws KeyNotFoundException from the indexer.
            DaGroup group = groups[name];
            server.RemoveGroup(group);
            groups.Remove(name);
            OPCItems.RemoveAll(item => item.Group == group);
            if (lastGroup == group)
                lastGroup = null;
        }

        public void Add_ItemRange(OPCItemList items)
        {
            // ToArray advances the counter once per item right now; a lazy query would advance it
            // again on each enumeration. With the counter at 1 and three items, the handles are 1,
            // 2, 3 and the counter ends at 4.
            int[] clientHandles = items.Select(item => nextClientHandle++).ToArray();
            int[] serverHandles;
            int[] errors;
            lastGroup.AddItems(items.Select(item => item.ItemID).ToArray(), clientHandles, out serverHandles, out errors);
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Error = errors[i];
                // A rejected item keeps its nonzero Error but gets no group, handle or list
                // entries.
                if (errors[i] != 0)
                    continue;
                items[i].Group = lastGroup;
                items[i].ServerHandle = serverHandles[i];
                lock (clientItems)
                    clientItems[clientHandles[i]] = items[i];
                OPCItems.Add(items[i]);
            }
        }

        public void IsSubscribed(string groupName, bool subscribed)
        {
            groups[groupName].Callback = subscribed ? new DataChange(Group_DataChange) : null;
        }

        /// <summary>
        /// The ref is never reassigned; the items are updated in place.
        /// </summary>
        public void Read(ref OPCItemList items)
        {
            // One server read per group: items A(g1), B(g2), C(g1) give a read of [A, C] on g1 and
            // [B] on g2, with results indexed like list.
            foreach (var byGroup in items.GroupBy(item => item.Group))
            {
                OPCItem[] list = byGroup.ToArray();
                object[] values;
                short[] qualities;
                long[] timestamps;
                int[] errors;
                byGroup.Key.Read(list.Select(item => item.ServerHandle).ToArray(), out values, out qualities, out timestamps, out errors);
                for (int i = 0; i < list.Length; i++)
                {
                    list[i].Error = errors[i];
                    if (errors[i] == 0)
                        SetValue(list[i], values[i], qualities[i], timestamps[i]);
                }
            }
        }

        public void Write(OPCItemList items, List<object> values)
        {
            // Indexes are grouped rather than items, so each handle stays paired with values[i];
            // values needs at least items.Count entries.
            foreach (var byGroup in Enumerable.Range(0, items.Count).GroupBy(i => items[i].Group))
            {
                int[] index = byGroup.ToArray();
                int[] errors;
                byGroup.Key.Write(index.Select(i => items[i].ServerHandle).ToArray(), index.Select(i => values[i]).ToArray(), out errors);
                for (int i = 0; i < index.Length; i++)
                    items[index[i]].Error = errors[i];
            }
        }

        public void BrowseOPCItemIDs(string filter, ref List<string> itemIds)
        {
            itemIds.AddRange(server.BrowseItemIDs(filter));
        }

        public string GetErrorString(int errorCode)
        {
            return server.GetErrorString(errorCode);
        }

        void SetValue(OPCItem item, object value, short quality, long timestamp)
        {
            item.DataValue = value;
            item.Quality = quality;
            item.Timestamp = timestamp;
        }

        // Called from the server's thread.
        void Group_DataChange(int[] clientHandles, object[] values, short[] qualities, long[] timestamps)
        {
            OPCItemList items = new OPCItemList();
            for (int i = 0; i < clientHandles.Length; i++)
            {
                OPCItem item;
                // Only the lookup is locked; handles missing from clientItems are skipped.
                lock (clientItems)
                    if (!clientItems.TryGetValue(clientHandles[i], out item))
                        continue;
                // A pushed value counts as success, so any earlier error code is cleared.
                item.Error = 0;
                SetValue(item, values[i], qualities[i], timestamps[i]);
                items.Add(item);
            }
            // Copied to a local so that an unsubscribe on another thread cannot null it between
            // the check and the call; raised even if items is empty.
            Event_DataChange dataChanged = DataChanged;
            if (dataChanged != null)
                dataChanged(this, new EventArgs_DataChange { Items = items });
        }

        void Server_ShutdownRequest(string reason)
        {
            // The server's reason string is dropped; the event args carry no data.
            EventHandler<EventArgs_ShutdownRequest> shutdownRequested = ShutdownRequested;
            if (shutdownRequested != null)
                shutdownRequested(this, new EventArgs_ShutdownRequest());
        }
    }
}
