/*
 * Keeps at most one cached client per address id in a dictionary. Caching again under the same
 * address id replaces the earlier entry, and Get looks a client up by the address it was cached
 * under.
 */
using com.efi.eflow.netclient.data;
using System;
using System.Collections.Generic;

namespace eFlowExample
{
    class CachedClientProvider
    {
        Dictionary<String, CachedClient> cachedClients = new Dictionary<string, CachedClient>();

        public void Cache(CachedClient cachedClient)
        {
            if (cachedClient == null)
                throw new ArgumentNullException("cachedClient");

            // The key is the address id, not the client's own Id.
            this.cachedClients[cachedClient.Address.Id] = cachedClient;
        }

        public void Cache(eFlowAddress address, string id, string authKey, string name = null)
        {
            Cache(new CachedClient(address, id, authKey, name));
        }

        public CachedClient Get(eFlowAddress address)
        {
            CachedClient cachedClient;
            // An address with no cached client returns null instead of throwing.
            this.cachedClients.TryGetValue(address.Id, out cachedClient);
            return cachedClient;
        }
    }
}
