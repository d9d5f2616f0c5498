// Stand-in for the eFlow client library's client, which can't be had here: it talks to the
// instance stand-in (stubs/eFlowServer).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using com.efi.eflow.netclient.data;
using com.efi.eflow.netclient.exception;

namespace com.efi.eflow.netclient.api
{
    public static class eFlowClientInfo
    {
        public static Version Version => typeof(eFlowClientInfo).Assembly.GetName().Version;
    }

    public class eFlowClient
    {
        private bool secured;

        /// <summary>
        /// Probes each host:port of the setting EFLOW_DISCOVERY (default localhost:8081) and
        /// returns the instances that answer.
        /// </summary>
        public List<eFlowAddress> DiscovereFlow()
        {
            var setting = Environment.GetEnvironmentVariable("EFLOW_DISCOVERY") ?? "localhost:8081";
            var found = new List<eFlowAddress>();
            foreach (var entry in setting.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split(':');
                var address = FindEFlowByIp("http", parts[0], int.Parse(parts[1]), ">");
                if (address != null)
                    found.Add(address);
            }
            return found;
        }

        /// <summary>
        /// The instance at that address with the topics whose names begin as the filter does
        /// before its ">" (">" alone: all), or null when none answers there.
        /// </summary>
        public eFlowAddress FindEFlowByIp(string protocol, string host, int port, string topicFilter)
        {
            try
            {
                return Info($"{protocol}://{host}:{port}/", topicFilter.TrimEnd('>'));
            }
            catch (eFlowException)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks the name, the instance's answer and its topics; throws when it can't be reached.
        /// </summary>
        public List<string> TesteFlow(string host, int port)
        {
            var lines = new List<string>();
            try
            {
                lines.Add($"{host} resolves to {string.Join(", ", Dns.GetHostAddresses(host).Select(x => x.ToString()))}");
            }
            catch (Exception ex)
            {
                throw new eFlowException($"Unable to resolve {host}: {ex.Message}");
            }
            var started = DateTime.UtcNow;
            var address = Info(BaseUrl(host, port), "");
            lines.Add($"{address.HttpUrl} answered in {(DateTime.UtcNow - started).TotalMilliseconds:0} ms");
            lines.Add($"Instance {address.Id} \"{address.Name}\", messages at {address.Url}");
            lines.Add($"{address.Topics.Count} topic(s)");
            return lines;
        }

        /// <summary>
        /// Picks https for the calls that take no protocol.
        /// </summary>
        public void Secured(bool secured)
        {
            this.secured = secured;
        }

        /// <summary>
        /// The key that the instance issued, Base64, or the error text when it refused.
        /// </summary>
        public string Register(string id, string name, eFlowAddress address)
        {
            try
            {
                return RegisterOrThrow(id, name, address);
            }
            catch (eFlowException ex)
            {
                return ex.ErrorMessage;
            }
        }

        internal string RegisterOrThrow(string id, string name, eFlowAddress address)
        {
            return (string)Http.Post(address.HttpUrl, "register", new { Id = id, Name = name })["Key"];
        }

        public void SendProperties(string host, int port, string authKey, ProdProperties properties, string scope)
        {
            SendProperties(BaseUrl(host, port), authKey, properties, scope);
        }

        internal void SendProperties(string baseUrl, string authKey, ProdProperties properties, string scope)
        {
            Http.Post(baseUrl, "properties/set", new { Key = authKey, Scope = scope, Properties = properties.properties });
        }

        /// <summary>
        /// The properties kept at the instance for this key; null keys: all of them.
        /// </summary>
        public ProdProperties GetProperties(string host, int port, string authKey, List<string> keys)
        {
            return GetProperties(BaseUrl(host, port), authKey, keys);
        }

        internal ProdProperties GetProperties(string baseUrl, string authKey, List<string> keys)
        {
            var answer = Http.Post(baseUrl, "properties/get", new { Key = authKey, Keys = keys });
            var result = new ProdProperties();
            foreach (Dictionary<string, object> x in (ArrayList)answer["Properties"])
                result.properties.Add(new Prop { datakey = (string)x["datakey"], datavalue = (string)x["datavalue"], type = (string)x["type"] });
            return result;
        }

        /// <summary>
        /// The workbench URL: the base URL with each non-empty argument as a query value. With
        /// saveCookie the instance's saved cookie holds the rest, so only the base URL is given.
        /// </summary>
        public string GetWorkbenchURL(string baseURL, string facility, string loginId, string userName, string companyId,
            string plantId, string roles, string view, string language, string dateFormat, string numberFormat,
            string emailAddress, string hostAddress, int hostPort, bool useSSO, bool saveCookie, string encryptedToken)
        {
            if (saveCookie)
                return baseURL;
            var values = new[]
            {
                new[] { "facility", facility }, new[] { "loginid", loginId }, new[] { "username", userName },
                new[] { "companyid", companyId }, new[] { "plantid", plantId }, new[] { "roles", roles },
                new[] { "view", view }, new[] { "language", language }, new[] { "dateformat", dateFormat },
                new[] { "numberformat", numberFormat }, new[] { "email", emailAddress }, new[] { "host", hostAddress },
                new[] { "port", hostPort == 0 ? "" : hostPort.ToString() },
                new[] { "sso", useSSO ? "true" : "" }, new[] { "token", useSSO ? encryptedToken : "" },
            };
            var query = string.Join("&", values.Where(x => !string.IsNullOrEmpty(x[1])).Select(x => x[0] + "=" + Uri.EscapeDataString(x[1])));
            return query.Length == 0 ? baseURL : baseURL + "?" + query;
        }

        /// <summary>
        /// Creates the topic at the instance and adds it, with the id that the instance gave, to
        /// the address's topics.
        /// </summary>
        public Topic CreateTopic(eFlowAddress address, string authKey, Topic topic)
        {
            var answer = Http.Post(address.HttpUrl, "topics/create", new
            {
                Key = authKey,
                Facility = topic.getTopicName(),
                Function = topic.getBizFunction(),
                Message = topic.getMessage(),
                Version = topic.getVersion(),
            });
            var created = ToTopic(answer);
            address.Topics.RemoveAll(x => x.getTopicId() == created.getTopicId());
            address.Topics.Add(created);
            return created;
        }

        /// <summary>
        /// Publishes the payload on the topic for its subscribers.
        /// </summary>
        public void SendMessage(eFlowAddress address, string authKey, Topic topic, string payload)
        {
            Http.Post(address.HttpUrl, "messages/publish", new { Key = authKey, Topic = topic.ToString(), Payload = payload });
        }

        /// <summary>
        /// Sends the payload to the named service and returns its reply; throws when nobody serves
        /// that name or the service gives no reply in time.
        /// </summary>
        public string SendSyncMessage(eFlowAddress address, string authKey, string serviceName, string payload)
        {
            return (string)Http.Post(address.HttpUrl, "services/call", new { Key = authKey, Service = serviceName, Payload = payload }, 120)["Payload"];
        }

        public void SendNotification(eFlowAddress address, string authKey, string subject, string message)
        {
            Http.Post(address.HttpUrl, "notify", new { Key = authKey, Subject = subject, Message = message });
        }

        private string BaseUrl(string host, int port) => $"{(secured ? "https" : "http")}://{host}:{port}/";

        private static eFlowAddress Info(string httpUrl, string topicPrefix)
        {
            var answer = Http.Post(httpUrl, "info", new { });
            return new eFlowAddress
            {
                Id = (string)answer["Id"],
                Name = (string)answer["Name"],
                HttpUrl = httpUrl,
                Url = (string)answer["Url"],
                Topics = ((ArrayList)answer["Topics"]).Cast<Dictionary<string, object>>().Select(ToTopic)
                    .Where(x => x.ToString().StartsWith(topicPrefix)).ToList(),
            };
        }

        private static Topic ToTopic(Dictionary<string, object> x)
        {
            return new Topic((string)x["Facility"], (string)x["Function"], (string)x["Message"], (int)x["Version"], (string)x["Id"]);
        }
    }
}
