// Stand-in for an eFlow instance, which can't be had here: what one instance holds, in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;

namespace eFlowServer
{
    /// <summary>
    /// A refusal; its text is the answer.
    /// </summary>
    class Refused : Exception
    {
        public Refused(string message) : base("Refused: " + message + ".")
        {
        }
    }

    class Instance
    {
        private const int PollSeconds = 20;

        private readonly object sync = new object();
        private readonly JavaScriptSerializer json = new JavaScriptSerializer();
        private readonly Dictionary<string, Client> clients = new Dictionary<string, Client>();
        private readonly List<Dictionary<string, object>> topics = new List<Dictionary<string, object>>();
        private readonly Dictionary<string, Subscriber> subscribers = new Dictionary<string, Subscriber>();
        private readonly Dictionary<string, Service> services = new Dictionary<string, Service>();
        private readonly Dictionary<string, Request> requests = new Dictionary<string, Request>();
        private readonly Dictionary<string, object> rows = new Dictionary<string, object>();

        public Instance(string name, string url)
        {
            Id = Guid.NewGuid().ToString();
            Name = name;
            Url = url;
        }

        public string Id { get; }
        public string Name { get; }
        public string Url { get; }

        class Client
        {
            public string Id, Name;
            public Dictionary<string, object> Properties = new Dictionary<string, object>();
        }

        class Subscriber
        {
            public string Key;
            public HashSet<string> Topics;
            public Queue<object> Messages = new Queue<object>();
        }

        class Service
        {
            public string Key, Description;
            public int Timeout;
            public Queue<Request> Waiting = new Queue<Request>();
        }

        class Request
        {
            public string Id = Guid.NewGuid().ToString(), Payload, Reply;
        }

        /// <summary>
        /// Serves one call and gives the line to print for it; throws Refused.
        /// </summary>
        public object Handle(string path, Dictionary<string, object> body, out string line)
        {
            lock (sync)
            {
                if (path == "info")
                {
                    line = $"{Name} with {topics.Count} topic(s)";
                    return new { Id, Name, Url, Topics = topics };
                }
                if (path == "register")
                {
                    var client = new Client { Id = Need(body, "Id"), Name = Need(body, "Name") };
                    var key = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                    clients[key] = client;
                    line = $"client \"{client.Id}\" ({client.Name}) registered";
                    return new { Key = key };
                }
                Client caller;
                var authKey = Need(body, "Key");
                if (!clients.TryGetValue(authKey, out caller))
                    throw new Refused("unknown auth key");
                line = $"from \"{caller.Id}\": ";
                switch (path)
                {
                    case "topics/create": return CreateTopic(body, ref line);
                    case "messages/subscribe":
                        var topicNames = ((ArrayList)body["Topics"]).Cast<string>().ToList();
                        if (topicNames.Count == 0 || topicNames.Any(string.IsNullOrEmpty))
                            throw new Refused("a topic to subscribe to is empty");
                        var subscriberId = Guid.NewGuid().ToString();
                        subscribers[subscriberId] = new Subscriber { Key = authKey, Topics = new HashSet<string>(topicNames) };
                        line += $"subscriber {subscriberId} to {string.Join(", ", topicNames)}";
                        return new { Subscriber = subscriberId };
                    case "messages/unsubscribe":
                        subscribers.Remove(Need(body, "Subscriber"));
                        Monitor.PulseAll(sync);
                        line += $"subscriber {body["Subscriber"]} closed";
                        return new { };
                    case "messages/poll": return Poll(authKey, Need(body, "Subscriber"), ref line);
                    case "messages/publish":
                        var topic = Need(body, "Topic");
                        var message = new { Topic = topic, Payload = (string)body["Payload"] };
                        var receivers = subscribers.Values.Where(x => x.Topics.Contains(topic)).ToList();
                        receivers.ForEach(x => x.Messages.Enqueue(message));
                        Monitor.PulseAll(sync);
                        line += $"published on {topic} to {receivers.Count} subscriber(s): {message.Payload}";
                        return new { Subscribers = receivers.Count };
                    case "services/register":
                        var name = Need(body, "Name");
                        services[name] = new Service { Key = authKey, Description = (string)body["Description"], Timeout = (int)body["Timeout"] };
                        line += $"service \"{name}\" ({body["Description"]}), {body["Timeout"]} s to reply";
                        return new { };
                    case "services/next": return NextRequest(authKey, Need(body, "Name"), ref line);
                    case "services/reply":
                        Request answered;
                        if (!requests.TryGetValue(Need(body, "RequestId"), out answered))
                            throw new Refused("the request is no longer waiting");
                        answered.Reply = (string)body["Payload"] ?? "";
                        requests.Remove(answered.Id);
                        Monitor.PulseAll(sync);
                        line += $"reply to {answered.Id}: {answered.Reply}";
                        return new { };
                    case "services/call": return Call(Need(body, "Service"), (string)body["Payload"], ref line);
                    case "notify":
                        var notification = $"{Need(body, "Subject")}: {Need(body, "Message")}";
                        line += "notification " + notification;
                        return new { };
                    case "properties/set":
                        foreach (Dictionary<string, object> prop in (ArrayList)body["Properties"])
                            caller.Properties[Need(prop, "datakey")] = prop;
                        line += $"properties ({body["Scope"]}) " + json.Serialize(body["Properties"]);
                        return new { };
                    case "properties/get":
                        var keys = body["Keys"] as ArrayList;
                        var props = caller.Properties.Where(x => keys == null || keys.Contains(x.Key)).Select(x => x.Value).ToList();
                        line += $"{props.Count} properties read of {(keys == null ? "all" : string.Join(", ", keys.Cast<string>()))}";
                        return new { Properties = props };
                    case "data/upsert":
                        var row = json.Deserialize<Dictionary<string, object>>(Need(body, "Row"));
                        rows[RowKey(body)] = row;
                        line += $"row {RowKey(body)} written: {body["Row"]}";
                        return new { IsError = false, PayLoad = row };
                    case "data/get":
                        object found;
                        if (!rows.TryGetValue(RowKey(body), out found))
                            throw new Refused($"no row {RowKey(body)}");
                        line += $"row {RowKey(body)} read: {json.Serialize(found)}";
                        return new { IsError = false, PayLoad = found };
                    case "versions":
                        var suite = typeof(Instance).Assembly.GetName().Version.ToString();
                        line += "versions: suite " + suite;
                        return new { IsError = false, PayLoad = new { suite } };
                    case "countrycodes": return CountryCodes(body["Filter"] as string, ref line);
                    case "install":
                    case "usage":
                    case "perf":
                        var info = json.Serialize(body["Info"]);
                        line += $"{path} info {info}";
                        return new { };
                }
                throw new Refused($"no call {path}");
            }
        }

        private object CreateTopic(Dictionary<string, object> body, ref string line)
        {
            var facility = Need(body, "Facility");
            var function = Need(body, "Function");
            var message = Need(body, "Message");
            var version = (int)body["Version"];
            var name = $"{facility}.{function}.{message}.{version}";
            var topic = topics.FirstOrDefault(x => (string)x["Name"] == name);
            if (topic == null)
            {
                topic = new Dictionary<string, object>
                {
                    { "Id", Guid.NewGuid().ToString("N").Substring(0, 12) },
                    { "Name", name }, { "Facility", facility }, { "Function", function }, { "Message", message }, { "Version", version },
                };
                topics.Add(topic);
            }
            line += $"topic {name} is {topic["Id"]}";
            return topic;
        }

        /// <summary>
        /// The messages waiting for the subscriber, waiting up to PollSeconds for one.
        /// </summary>
        private object Poll(string authKey, string subscriberId, ref string line)
        {
            var deadline = DateTime.UtcNow.AddSeconds(PollSeconds);
            Subscriber subscriber;
            while (subscribers.TryGetValue(subscriberId, out subscriber) && subscriber.Key == authKey)
            {
                if (subscriber.Messages.Count > 0 || !Wait(deadline))
                {
                    var messages = subscriber.Messages.ToList();
                    subscriber.Messages.Clear();
                    line += $"{messages.Count} message(s) to subscriber {subscriberId}";
                    return new { Messages = messages };
                }
            }
            throw new Refused($"no subscriber {subscriberId}");
        }

        /// <summary>
        /// The next request to the caller's service, waiting up to PollSeconds for one; none: {}.
        /// </summary>
        private object NextRequest(string authKey, string name, ref string line)
        {
            var deadline = DateTime.UtcNow.AddSeconds(PollSeconds);
            Service service;
            while (services.TryGetValue(name, out service) && service.Key == authKey)
            {
                if (service.Waiting.Count > 0)
                {
                    var request = service.Waiting.Dequeue();
                    requests[request.Id] = request;
                    line += $"request {request.Id} to \"{name}\" handed on: {request.Payload}";
                    return new { RequestId = request.Id, request.Payload };
                }
                if (!Wait(deadline))
                {
                    line += $"no request to \"{name}\"";
                    return new { };
                }
            }
            throw new Refused($"the service \"{name}\" is not registered with this key");
        }

        /// <summary>
        /// Hands the payload to the named service and waits its timeout for the reply.
        /// </summary>
        private object Call(string name, string payload, ref string line)
        {
            Service service;
            if (!services.TryGetValue(name, out service))
                throw new Refused($"no service \"{name}\" is registered");
            var request = new Request { Payload = payload ?? "" };
            service.Waiting.Enqueue(request);
            Monitor.PulseAll(sync);
            var deadline = DateTime.UtcNow.AddSeconds(service.Timeout);
            while (request.Reply == null)
            {
                if (!Wait(deadline))
                {
                    requests.Remove(request.Id);
                    service.Waiting = new Queue<Request>(service.Waiting.Where(x => x != request));
                    throw new Refused($"the service \"{name}\" gave no reply within {service.Timeout} seconds");
                }
            }
            line += $"call to \"{name}\": {payload} -> {request.Reply}";
            return new { Payload = request.Reply };
        }

        /// <summary>
        /// The regions that .NET knows, those whose fields equal each field of the JSON filter.
        /// </summary>
        private object CountryCodes(string filter, ref string line)
        {
            var wanted = string.IsNullOrEmpty(filter) ? new Dictionary<string, object>() : json.Deserialize<Dictionary<string, object>>(filter);
            var regions = new Dictionary<string, Dictionary<string, object>>();
            foreach (var culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                RegionInfo region;
                try
                {
                    region = new RegionInfo(culture.Name);
                }
                catch (ArgumentException)
                {
                    continue;
                }
                regions[region.ThreeLetterISORegionName] = new Dictionary<string, object>
                {
                    { "iso3166_1_alpha_2", region.TwoLetterISORegionName },
                    { "iso3166_1_alpha_3", region.ThreeLetterISORegionName },
                    { "name", region.EnglishName },
                };
            }
            var payload = regions.Values.Where(x => wanted.All(w => x.ContainsKey(w.Key) && Equals(x[w.Key], w.Value)))
                .OrderBy(x => x["iso3166_1_alpha_3"]).ToList();
            line += $"{payload.Count} country code(s) for {filter}";
            return new { IsError = false, PayLoad = payload };
        }

        /// <summary>
        /// Waits for a change until the deadline; false once it has passed.
        /// </summary>
        private bool Wait(DateTime deadline)
        {
            var left = deadline - DateTime.UtcNow;
            return left > TimeSpan.Zero && (Monitor.Wait(sync, left) || DateTime.UtcNow < deadline);
        }

        private static string RowKey(Dictionary<string, object> body)
        {
            return $"{Need(body, "Namespace")}/{Need(body, "Table")}/{Need(body, "RowId")}";
        }

        private static string Need(Dictionary<string, object> body, string field)
        {
            object value;
            if (!body.TryGetValue(field, out value) || string.IsNullOrEmpty(value as string))
                throw new Refused($"the {field} is empty");
            return (string)value;
        }
    }
}
