/*
 * Holds the address, id, display name and auth key of one client, and the constructor rejects a
 * null address, id or auth key.
 */
using System;
using com.efi.eflow.netclient.data;

namespace eFlowExample
{
    class CachedClient
    {
        public CachedClient(eFlowAddress address, string id, string authKey, string name = null)
        {
            if (address == null)
                throw new ArgumentNullException("address");

            if (id == null)
                throw new ArgumentNullException("id");

            if (authKey == null)
                throw new ArgumentNullException("authKey");

            this.Address = address;
            this.Id = id;
            this.AuthKey = authKey;
            // When no name is given, Name falls back to the id, so a client built with id "abc"
            // and no name reports Name "abc".
            this.Name = name ?? id;
        }

        public eFlowAddress Address { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public string AuthKey { get; set; }
    }
}
