// Stand-in for the eFlow client library's synchronous services, which can't be had here.
using System;
using System.Collections.Generic;
using System.Threading;
using com.efi.eflow.netclient.data;
using com.efi.eflow.netclient.exception;

namespace com.efi.eflow.netclient.api
{
    /// <summary>
    /// Answers the requests of one named service.
    /// </summary>
    public interface eFlowServiceProvider
    {
        string service(string payload);
        void onError(eFlowException ex);
        void onClose();
    }

    public class eFlowService
    {
        /// <summary>
        /// Registers the service at the instance and, on a background thread, hands each request
        /// to the provider and posts its reply. The instance waits timeoutSeconds for each reply.
        /// </summary>
        public void RegisterService(eFlowAddress address, eFlowServiceProvider provider, string authKey, string name, string description, int timeoutSeconds)
        {
            new Thread(() => Serve(address, provider, authKey, name, description, timeoutSeconds)) { IsBackground = true }.Start();
        }

        private static void Serve(eFlowAddress address, eFlowServiceProvider provider, string authKey, string name, string description, int timeoutSeconds)
        {
            try
            {
                Http.Post(address.HttpUrl, "services/register", new { Key = authKey, Name = name, Description = description, Timeout = timeoutSeconds });
                while (true)
                {
                    var request = Http.Post(address.HttpUrl, "services/next", new { Key = authKey, Name = name }, 60);
                    object id;
                    if (!request.TryGetValue("RequestId", out id))
                        continue;
                    var reply = provider.service((string)request["Payload"]);
                    Http.Post(address.HttpUrl, "services/reply", new { Key = authKey, Name = name, RequestId = id, Payload = reply });
                }
            }
            catch (Exception ex)
            {
                provider.onError(ex as eFlowException ?? new eFlowException(ex.Message));
            }
            provider.onClose();
        }
    }
}
