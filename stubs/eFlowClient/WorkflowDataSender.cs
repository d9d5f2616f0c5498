// Stand-in for the eFlow client library's sender of install, usage and perf info.
using System;
using System.Collections.Generic;
using System.Threading;
using com.efi.eflow.netclient.data;
using com.efi.eflow.netclient.exception;

namespace com.efi.eflow.netclient.api
{
    /// <summary>
    /// Sends install, usage and perf info to the connector's instance; queued until connected.
    /// </summary>
    public static class WorkflowDataSender
    {
        private static readonly Queue<KeyValuePair<string, object>> queue = new Queue<KeyValuePair<string, object>>();

        public static void SendInstallInfo(InstallationInfo info) => Send("install", info);

        public static void SendUsageInfo(UsageInfo info) => Send("usage", info);

        public static void SendPerfInfo(PerfInfo info) => Send("perf", info);

        private static void Send(string path, object info)
        {
            lock (queue)
                queue.Enqueue(new KeyValuePair<string, object>(path, info));
            Flush();
        }

        /// <summary>
        /// Sends, on a pool thread, what is queued when the connector is connected.
        /// </summary>
        internal static void Flush()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                lock (queue)
                {
                    while (queue.Count > 0)
                    {
                        var item = queue.Peek();
                        var perf = item.Value as PerfInfo;
                        if (perf != null)
                            perf.ElapsedMilliseconds = (long)(DateTime.UtcNow - perf.created).TotalMilliseconds;
                        try
                        {
                            if (eFlowConnector.Post(item.Key, new { Key = eFlowConnector.getAuthKey(), Info = item.Value }) == null)
                                return;
                        }
                        catch (eFlowException)
                        {
                            return;
                        }
                        queue.Dequeue();
                    }
                }
            });
        }
    }
}
