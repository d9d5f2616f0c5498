// Stand-in for the eFlow client library's persistent connector, which can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.efi.eflow.netclient.data;
using com.efi.eflow.netclient.exception;

namespace com.efi.eflow.netclient.api
{
    public interface eFlowNotificationListener
    {
        void notifyStatus(ApiStatus status);
    }

    /// <summary>
    /// One persistent connection: the instance, the registered app's key and its consumer.
    /// </summary>
    public static class eFlowConnector
    {
        private static readonly object sync = new object();
        private static readonly ProdProperties localProperties = new ProdProperties();
        private static string state = "disconnected";
        private static eFlowClient client;
        private static eFlowAddress address;
        private static string authKey;
        private static eFlowConsumer consumer;

        /// <summary>
        /// Connects on a background thread to the url (null: the first discovered instance),
        /// registers the app and subscribes the consumer; reports through the listener.
        /// </summary>
        public static void connectEFlow(string url, string appId, string appName, eFlowNotificationListener listener,
            eFlowMessageConsumer messageConsumer, List<Subscription> subscriptions)
        {
            lock (sync)
                state = "connecting";
            new Thread(() => Connect(url, appId, appName, listener, messageConsumer, subscriptions)) { IsBackground = true }.Start();
        }

        private static void Connect(string url, string appId, string appName, eFlowNotificationListener listener,
            eFlowMessageConsumer messageConsumer, List<Subscription> subscriptions)
        {
            ApiStatus status;
            try
            {
                listener.notifyStatus(new ApiStatus("info", "Connecting to " + (url ?? "the first discovered instance")));
                var newClient = new eFlowClient();
                eFlowAddress found;
                if (url == null)
                {
                    found = newClient.DiscovereFlow().FirstOrDefault();
                }
                else
                {
                    var uri = new Uri(url);
                    newClient.Secured(uri.Scheme == "https");
                    found = newClient.FindEFlowByIp(uri.Scheme, uri.Host, uri.Port, ">");
                }
                if (found == null)
                    throw new eFlowException("No eFlow instance answers at " + (url ?? "the discovery addresses"));
                var key = newClient.RegisterOrThrow(appId, appName, found);
                var newConsumer = new eFlowConsumer(found, key, messageConsumer, subscriptions);
                newConsumer.Start();
                lock (sync)
                {
                    client = newClient;
                    address = found;
                    authKey = key;
                    consumer = newConsumer;
                    state = "connected";
                }
                status = new ApiStatus("connected", $"Connected to {found.Name} at {found.HttpUrl}");
                WorkflowDataSender.Flush();
            }
            catch (Exception ex)
            {
                lock (sync)
                    state = "failed";
                status = new ApiStatus("failed", ex.Message);
            }
            listener.notifyStatus(status);
        }

        public static string getConnectionState()
        {
            lock (sync)
                return state;
        }

        /// <summary>
        /// Ends the connection; does nothing when not connected.
        /// </summary>
        public static void stop()
        {
            eFlowConsumer closing;
            lock (sync)
            {
                if (state != "connected")
                    return;
                closing = consumer;
                consumer = null;
                client = null;
                address = null;
                authKey = null;
                state = "disconnected";
            }
            closing.Close();
        }

        public static eFlowAddress getEflowAddr()
        {
            lock (sync)
                return address;
        }

        public static eFlowClient getClient()
        {
            lock (sync)
                return client;
        }

        public static string getAuthKey()
        {
            lock (sync)
                return authKey;
        }

        /// <summary>
        /// Keeps the properties in the local copy and sends them to the instance.
        /// </summary>
        public static void setProperties(ProdProperties properties)
        {
            foreach (var prop in properties.properties)
                Keep(prop);
            getClient().SendProperties(getEflowAddr().HttpUrl, getAuthKey(), properties, "connector");
        }

        /// <summary>
        /// Copies the instance's value of prop.datakey into prop and the local copy, and returns
        /// it; null when the instance holds none.
        /// </summary>
        public static Prop getProperties(Prop prop)
        {
            var found = getClient().GetProperties(getEflowAddr().HttpUrl, getAuthKey(), new List<string> { prop.datakey }).properties.FirstOrDefault();
            if (found == null)
                return null;
            prop.datavalue = found.datavalue;
            prop.type = found.type;
            Keep(found);
            return found;
        }

        private static void Keep(Prop prop)
        {
            lock (localProperties)
            {
                localProperties.properties.RemoveAll(x => x.datakey == prop.datakey);
                localProperties.properties.Add(new Prop { datakey = prop.datakey, datavalue = prop.datavalue, type = prop.type });
            }
        }

        public static Dictionary<string, object> dataUpsertRow(string dataNamespace, string table, string row, string rowId)
        {
            return Data("data/upsert", new { Key = getAuthKey(), Namespace = dataNamespace, Table = table, Row = row, RowId = rowId });
        }

        public static Dictionary<string, object> dataGetRow(string dataNamespace, string table, string rowId)
        {
            return Data("data/get", new { Key = getAuthKey(), Namespace = dataNamespace, Table = table, RowId = rowId });
        }

        public static Dictionary<string, object> GetVersions()
        {
            return Data("versions", new { Key = getAuthKey() });
        }

        public static Dictionary<string, object> GetCountryCodes(string filter)
        {
            return Data("countrycodes", new { Key = getAuthKey(), Filter = filter });
        }

        /// <summary>
        /// The instance's answer (IsError, PayLoad); a refusal, or no connection, as IsError with
        /// its text in StackTrace.
        /// </summary>
        private static Dictionary<string, object> Data(string path, object body)
        {
            try
            {
                return Post(path, body) ?? throw new eFlowException("eFlowConnector is not connected");
            }
            catch (eFlowException ex)
            {
                return new Dictionary<string, object> { { "IsError", true }, { "PayLoad", null }, { "StackTrace", ex.ErrorMessage } };
            }
        }

        /// <summary>
        /// Posts to the connected instance and returns its answer; null when there is none.
        /// </summary>
        internal static Dictionary<string, object> Post(string path, object body)
        {
            var connected = getEflowAddr();
            return connected == null ? null : Http.Post(connected.HttpUrl, path, body);
        }
    }
}
