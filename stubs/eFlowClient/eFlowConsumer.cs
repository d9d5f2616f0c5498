// Stand-in for the eFlow client library's asynchronous consumer, which can't be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.efi.eflow.netclient.data;
using com.efi.eflow.netclient.exception;

namespace com.efi.eflow.netclient.api
{
    /// <summary>
    /// Receives the messages published on the topics that it subscribed to.
    /// </summary>
    public interface eFlowMessageConsumer
    {
        void onMessage(eFlowMessage message);
        void onError(eFlowException ex);
    }

    /// <summary>
    /// Subscribes a consumer to topics and calls its onMessage for each message published after
    /// Start, on a background thread, until Close.
    /// </summary>
    public class eFlowConsumer
    {
        private readonly eFlowAddress address;
        private readonly string authKey;
        private readonly eFlowMessageConsumer consumer;
        private readonly List<Subscription> subscriptions;
        private string subscriber;
        private volatile bool closed;

        public eFlowConsumer(eFlowAddress address, string authKey, eFlowMessageConsumer consumer, List<Subscription> subscriptions)
        {
            this.address = address;
            this.authKey = authKey;
            this.consumer = consumer;
            this.subscriptions = subscriptions;
        }

        /// <summary>
        /// Subscribes at the instance (throws when it refuses), then receives on a background thread.
        /// </summary>
        public void Start()
        {
            var topics = subscriptions.Select(x => x.Topic).ToList();
            subscriber = (string)Http.Post(address.HttpUrl, "messages/subscribe", new { Key = authKey, Topics = topics })["Subscriber"];
            new Thread(Receive) { IsBackground = true }.Start();
        }

        public void Close()
        {
            closed = true;
            try
            {
                Http.Post(address.HttpUrl, "messages/unsubscribe", new { Key = authKey, Subscriber = subscriber });
            }
            catch (eFlowException)
            {
                // The instance is gone, and the subscription with it.
            }
        }

        private void Receive()
        {
            try
            {
                while (!closed)
                {
                    var answer = Http.Post(address.HttpUrl, "messages/poll", new { Key = authKey, Subscriber = subscriber }, 60);
                    foreach (Dictionary<string, object> x in (ArrayList)answer["Messages"])
                    {
                        if (!closed)
                            consumer.onMessage(new eFlowMessage { topic = (string)x["Topic"], Payload = (string)x["Payload"] });
                    }
                }
            }
            catch (Exception ex)
            {
                // A consumer that fails on a message ends the receiving, as a lost instance does.
                if (!closed)
                    consumer.onError(ex as eFlowException ?? new eFlowException(ex.Message));
            }
        }
    }
}
