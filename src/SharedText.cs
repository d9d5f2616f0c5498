/*
 * Holds the fixed message texts the windows show, as compile-time constants.
 */
namespace eFlowExample
{
    /// <summary>
    /// Texts that the windows show.
    /// </summary>
    static class SharedText
    {
        public const string ClientRegisteredSuccessfully = "Client registered successfully";
        public const string FailedToRegisterClient = "Failed to register client";
        public const string FailedWhilstTryingToDiscoverEFlowInstances = "Failed whilst trying to discover eFlow instances";
        public const string NoTopicsFound = "No topics found";
        /// <summary>
        /// Format string with one slot: string.Format(TopicsCount, 12) gives "Topic Count: 12".
        /// </summary>
        public const string TopicsCount = "Topic Count: {0}";
        public const string PleaseSelectSingleEFlowInstance = "Please select a single eFlow instance";
        public const string PleaseSelectATopic = "Please select a topic";
        public const string UnableToConnectToEFlow = "Unable to connect to eFlow";
        /// <summary>
        /// Shown by Utils.CachedAuthKey whenever no client is cached for the address.
        /// </summary>
        public const string NoClientRegistered = "No client is registered for this eFlow instance: use \"Register new Client\" first";
        /// <summary>
        /// Two slots, filled by TopicForm with string.Format: the topic's string form first, then
        /// its id.
        /// </summary>
        public const string TopicCreated = "Topic {0} created with id {1}";
        public const string MessageSent = "Message sent";
        public const string NotificationSent = "Notification sent";
    }
}
