// Stand-in, not real COM: what a Windows install gives the OPC client libraries and this machine
// lacks (Mono has no unmanaged activation): the host's OPC server list, activation of a server by
// its ProgID, and the operator closing the servers, which sends each connected client the shutdown request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace OpcServers
{
    public class OpcServer
    {
        public event Action<string> ShutdownRequest;

        internal void RequestShutdown(string reason)
        {
            Action<string> shutdownRequest = ShutdownRequest;
            if (shutdownRequest != null)
                shutdownRequest(reason);
        }
    }

    public static class ServerList
    {
        static Dictionary<string, Type> classes = new Dictionary<string, Type>
        {
            { "OpcServers.DA.1", typeof(DaServer) },
            { "OpcServers.AE.1", typeof(AeServer) },
        };
        static List<OpcServer> running = new List<OpcServer>();

        public static string[] GetServers(string host, Type kind)
        {
            // Only this machine is served here; OPC server browsing can also list servers on
            // remote hosts over DCOM.
            if (host != "localhost" && host != Environment.MachineName)
                throw new COMException("The RPC server is unavailable.", unchecked((int)0x800706BA));
            return classes.Where(c => c.Value == kind).Select(c => c.Key).ToArray();
        }

        public static OpcServer CreateInstance(string progId)
        {
            Type type;
            if (!classes.TryGetValue(progId, out type))
                throw new COMException("Class not registered: " + progId, unchecked((int)0x80040154));
            OpcServer server = (OpcServer)Activator.CreateInstance(type);
            running.Add(server);
            return server;
        }

        // The operator closes the servers: each connected client gets the shutdown request.
        public static void Shutdown(string reason)
        {
            foreach (OpcServer server in running.ToArray())
                server.RequestShutdown(reason);
        }
    }
}
