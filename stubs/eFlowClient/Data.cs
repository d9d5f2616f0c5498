// Stand-in for the eFlow client library's data classes, which can't be had here.
using System;
using System.Collections.Generic;

namespace com.efi.eflow.netclient.data
{
    /// <summary>
    /// One instance: its id and name as it answered them, its addresses and its topics.
    /// </summary>
    public class eFlowAddress
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string HttpUrl { get; set; }
        public string Url { get; set; }
        public List<Topic> Topics { get; set; } = new List<Topic>();
    }

    /// <summary>
    /// A topic name made of facility, function, message and version; the id is the instance's.
    /// </summary>
    public class Topic
    {
        private readonly string topicId, topicName, bizFunction, message;
        private readonly int version;

        public Topic(string topicName, string bizFunction, string message, int version, string topicId = null)
        {
            this.topicName = topicName;
            this.bizFunction = bizFunction;
            this.message = message;
            this.version = version;
            this.topicId = topicId;
        }

        public string getTopicId() => topicId;
        public string getTopicName() => topicName;
        public string getBizFunction() => bizFunction;
        public string getMessage() => message;
        public int getVersion() => version;

        public override string ToString() => $"{topicName}.{bizFunction}.{message}.{version}";
    }

    /// <summary>
    /// A topic to receive, written facility.function.message.version.
    /// </summary>
    public class Subscription
    {
        public Subscription(string topic)
        {
            Topic = topic;
        }

        public string Topic { get; }
    }

    public class eFlowMessage
    {
        public string topic { get; set; }
        public string Payload { get; set; }

        public override string ToString() => $"[{topic}] {Payload}";
    }

    /// <summary>
    /// A connector status: "info" for progress, "connected", or the word of a failure.
    /// </summary>
    public class ApiStatus
    {
        public ApiStatus(string status, string message)
        {
            this.status = status;
            this.message = message;
        }

        public string status { get; }
        public string message { get; }

        public override string ToString() => $"{status}: {message}";
    }

    public class Prop
    {
        public const string JSON_TYPE = "json";

        public string datakey { get; set; }
        public string datavalue { get; set; }
        public string type { get; set; }
    }

    public class ProdProperties
    {
        public List<Prop> properties { get; set; } = new List<Prop>();
    }

    public class InstallationInfo
    {
        public string Version { get; set; }
    }

    public class UsageInfo
    {
        public string Action { get; set; }
    }

    /// <summary>
    /// The time of an action, from the creation of this object to its sending.
    /// </summary>
    public class PerfInfo
    {
        internal readonly DateTime created = DateTime.UtcNow;

        public string Action { get; set; }
        public long ElapsedMilliseconds { get; set; }
    }
}
