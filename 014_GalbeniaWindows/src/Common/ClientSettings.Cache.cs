using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The values that the server caches for the client (its client cache providers): each page
    /// load tells the page service which version of each cache the client holds ("__Caches" of
    /// _GetServerContextData's clientInfo), and the service returns, under "__Caches", each cache
    /// that is newer ({ Version, Data } by name), which goes to the holder registered for it.
    /// </summary>
    public static partial class ClientSettings
    {
        internal const string ClientCachesKey = "__Caches";

        static readonly Dictionary<string, IClientCacheConsumer> cacheConsumers = new Dictionary<string, IClientCacheConsumer>();
        static readonly Dictionary<string, int> cacheVersions = new Dictionary<string, int>();

        /// <summary>
        /// Hands the cache the server sends under name to consumer.
        /// </summary>
        public static void RegisterClientCacheConsumer(string name, IClientCacheConsumer consumer)
        {
            cacheConsumers[name] = consumer;
        }

        /// <summary>
        /// The version of each cache the client holds, by name; a cache not received yet is left
        /// out, so the server sends it.
        /// </summary>
        internal static IHashObject GetClientCacheVersions()
        {
            IHashObject versions = new HashObject();
            foreach (KeyValuePair<string, int> pair in cacheVersions) versions[pair.Key] = pair.Value;
            return versions;
        }

        /// <summary>
        /// Takes the caches a page service returned: each goes to its registered holder, and its
        /// version is kept for the next request. A cache no holder is registered for is ignored.
        /// </summary>
        internal static void SetClientCaches(IHashObject caches)
        {
            if (caches == null) return;
            foreach (KeyValuePair<string, object> pair in caches)
            {
                IClientCacheConsumer consumer;
                IHashObject info = pair.Value as IHashObject;
                if (info == null || !cacheConsumers.TryGetValue(pair.Key, out consumer)) continue;
                consumer.SetData(info.GetValue("Data"));
                cacheVersions[pair.Key] = info.GetValue<int>("Version");
            }
        }
    }
}
