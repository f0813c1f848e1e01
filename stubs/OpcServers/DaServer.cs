// Stand-in, not a real OPC DA server: a small flat address space, groups, items, sync read and write,
// data changes sent from a timer at each group's update rate, browsing and error texts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

namespace OpcServers
{
    public delegate void DataChange(int[] clientHandles, object[] values, short[] qualities, long[] timestamps);

    public class DaServer : OpcServer
    {
        public const int OPC_E_INVALIDHANDLE = unchecked((int)0xC0040001);
        public const int OPC_E_UNKNOWNITEMID = unchecked((int)0xC0040007);
        public const int OPC_E_DUPLICATENAME = unchecked((int)0xC004000C);
        static Dictionary<int, string> texts = new Dictionary<int, string>
        {
            { OPC_E_INVALIDHANDLE, "The value of the handle is invalid." },
            { OPC_E_UNKNOWNITEMID, "The item ID is not defined in the server address space." },
            { OPC_E_DUPLICATENAME, "Duplicate name not allowed." },
        };
        internal static Dictionary<string, Tag> Tags = new Dictionary<string, Tag>
        {
            { "Merker0", new Tag(true) },
            { "M1.SpiralMixer_SpeedVal", new Tag(0) },
        };
        Dictionary<string, DaGroup> groups = new Dictionary<string, DaGroup>();

        public DaGroup AddGroup(string name, bool active, int updateRate)
        {
            if (groups.ContainsKey(name))
                throw new COMException(texts[OPC_E_DUPLICATENAME], OPC_E_DUPLICATENAME);
            DaGroup group = new DaGroup(name, active, updateRate);
            groups.Add(name, group);
            return group;
        }

        public void RemoveGroup(DaGroup group)
        {
            group.Stop();
            groups.Remove(group.Name);
        }

        public string[] BrowseItemIDs(string pattern)
        {
            Regex match = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
            return Tags.Keys.Where(id => match.IsMatch(id)).ToArray();
        }

        public string GetErrorString(int code)
        {
            string text;
            return texts.TryGetValue(code, out text) ? text : "Unknown error 0x" + code.ToString("X8");
        }
    }

    class Tag
    {
        public object Value;
        public long Time;
        public int Version;

        public Tag(object value)
        {
            Set(value);
        }

        public void Set(object value)
        {
            Value = value;
            Time = DateTime.Now.ToFileTime();
            Version++;
        }
    }

    public class DaGroup
    {
        class Item
        {
            public string ItemID;
            public Tag Tag;
            public int ClientHandle;
            public int SentVersion;
        }

        internal string Name;
        bool active;
        Dictionary<int, Item> items = new Dictionary<int, Item>();
        int nextHandle = 1;
        Timer timer;
        // Set by the client to get data changes, null to stop them.
        public DataChange Callback;

        internal DaGroup(string name, bool active, int updateRate)
        {
            Name = name;
            this.active = active;
            timer = new Timer(Update, null, updateRate, updateRate);
        }

        public void AddItems(string[] itemIds, int[] clientHandles, out int[] serverHandles, out int[] errors)
        {
            serverHandles = new int[itemIds.Length];
            errors = new int[itemIds.Length];
            lock (DaServer.Tags)
            {
                for (int i = 0; i < itemIds.Length; i++)
                {
                    Tag tag;
                    if (!DaServer.Tags.TryGetValue(itemIds[i], out tag))
                    {
                        errors[i] = DaServer.OPC_E_UNKNOWNITEMID;
                        continue;
                    }
                    serverHandles[i] = nextHandle++;
                    items.Add(serverHandles[i], new Item { ItemID = itemIds[i], Tag = tag, ClientHandle = clientHandles[i] });
                }
            }
        }

        public void Read(int[] serverHandles, out object[] values, out short[] qualities, out long[] timestamps, out int[] errors)
        {
            values = new object[serverHandles.Length];
            qualities = new short[serverHandles.Length];
            timestamps = new long[serverHandles.Length];
            lock (DaServer.Tags)
            {
                Item[] found = Find(serverHandles, out errors);
                for (int i = 0; i < found.Length; i++)
                {
                    if (found[i] == null)
                        continue;
                    values[i] = found[i].Tag.Value;
                    // 192 is OPC good quality. This stub reports it for every item, while a real
                    // server reports each item's actual quality.
                    qualities[i] = 192;
                    timestamps[i] = found[i].Tag.Time;
                }
            }
        }

        public void Write(int[] serverHandles, object[] values, out int[] errors)
        {
            lock (DaServer.Tags)
            {
                Item[] found = Find(serverHandles, out errors);
                for (int i = 0; i < found.Length; i++)
                {
                    if (found[i] == null)
                        continue;
                    // The stub stores the written object as it is. A real OPC DA server converts a
                    // written value to the item's canonical data type or reports an error.
                    found[i].Tag.Set(values[i]);
                    AeServer.Track(found[i].ItemID + " set to " + values[i]);
                }
            }
        }

        Item[] Find(int[] serverHandles, out int[] errors)
        {
            Item[] found = new Item[serverHandles.Length];
            errors = new int[serverHandles.Length];
            for (int i = 0; i < serverHandles.Length; i++)
            {
                if (!items.TryGetValue(serverHandles[i], out found[i]))
                    errors[i] = DaServer.OPC_E_INVALIDHANDLE;
            }
            return found;
        }

        // Timer: sends the items that changed since the last callback (all of them first).
        void Update(object state)
        {
            DataChange callback = Callback;
            if (!active || callback == null)
                return;
            Item[] changed;
            object[] values;
            long[] timestamps;
            lock (DaServer.Tags)
            {
                changed = items.Values.Where(i => i.SentVersion != i.Tag.Version).ToArray();
                foreach (Item item in changed)
                    item.SentVersion = item.Tag.Version;
                values = changed.Select(i => i.Tag.Value).ToArray();
                timestamps = changed.Select(i => i.Tag.Time).ToArray();
            }
            if (changed.Length > 0)
                callback(changed.Select(i => i.ClientHandle).ToArray(), values, Enumerable.Repeat((short)192, changed.Length).ToArray(), timestamps);
        }

        internal void Stop()
        {
            timer.Dispose();
        }
    }
}
