/*
 * Holds one cache object per profile value found in session, and each holds XWBaseInfoCache
 * instances by type name. Current finds or creates the object for the session's profile. A type's
 * cache is created only by InvalidateBaseInfoCache, which builds and refreshes it on the first
 * call. Until then GetBaseInfoCache returns null, and Clear or Remove do nothing for that type.
 * Every method first requires the type to be registered with XWSettings, otherwise it throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
	public class XWProfileCache
	{
        /// <summary>
        /// Keyed by the profile object itself rather than a hash of it. It is static, so entries
        /// live for the whole process.
        /// </summary>
        private static readonly Hashtable profileCaches = Hashtable.Synchronized(new Hashtable());
        private IDictionary<string, XWBaseInfoCache> baseInfoCaches = new System.Collections.Concurrent.ConcurrentDictionary<string, XWBaseInfoCache>();

        public static XWProfileCache Current
        {
            get
            {
                // Without a profile in session there is no cache to return, so this throws.
                object profile = HttpContext.Current.Session[XWSettings.ProfileKeySessionVarName];
                if(profile == null)
                {
                    throw new InvalidOperationException("帐套为空!");
                }
                // Double-checked creation, so concurrent first requests for a profile share a
                // single instance.
                XWProfileCache cache = (XWProfileCache)profileCaches[profile];
                if(cache == null)
                {
                    lock(profileCaches)
                    {
                        cache = (XWProfileCache)(profileCaches[profile]);
                        if (cache == null)
                        {
                            cache = new XWProfileCache();
                            profileCaches[profile] = cache;
                        }
                    }
                }
                return cache;
            }
        }

        /// <summary>
        /// An existing cache is only marked, so its next GetRecord refreshes. A missing one is
        /// created and refreshed immediately, under a lock with a second check.
        /// </summary>
        public void InvalidateBaseInfoCache(string typeName)
        {
            if(XWSettings.FindBaseInfo(typeName)==null)
            {
                throw new Exception(typeName + "未注册");
            }
            if(baseInfoCaches.ContainsKey(typeName))
            {
                baseInfoCaches[typeName].Invalidate();
            }
            else
            {
                lock (baseInfoCaches)
                {
                    if (!baseInfoCaches.ContainsKey(typeName))
                    {
                        XWBaseInfoCache infoCache = new XWBaseInfoCache();
                        infoCache.TypeName = typeName;
                        infoCache.Refresh();
                        baseInfoCaches[typeName] = infoCache;
                    }
                }
            }
        }
        
        /// <summary>
        /// Clear also invalidates, so the next lookup refetches from version 0. A cache that was
        /// never created is left alone.
        /// </summary>
        public void ClearBaseInfoCache(string typeName)
        {
            if(XWSettings.FindBaseInfo(typeName)==null)
            {
                throw new Exception(typeName + "未注册");
            }
            if (baseInfoCaches.ContainsKey(typeName))
            {
                lock (baseInfoCaches)
                {
                    if (baseInfoCaches.ContainsKey(typeName))
                    {
                        baseInfoCaches[typeName].Clear();
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes one record only. The version mark and missed keys are unchanged, so the next
        /// lookup of that key triggers a Refresh and, if it still misses, the key is recorded as
        /// missed.
        /// </summary>
        public void RemoveBaseInfoCache(string typeName,string key)
        {
            if(XWSettings.FindBaseInfo(typeName)==null)
            {
                throw new Exception(typeName + "未注册");
            }
            if(!baseInfoCaches.ContainsKey(typeName) || baseInfoCaches[typeName] == null)
            {
                return;
            }
            Hashtable infoCache =  baseInfoCaches[typeName].BaseInfoCache;
            if(infoCache == null)
            {
                return;
            }
            if(infoCache.ContainsKey(key))
            {
                infoCache.Remove(key);
            }
        }
        
        /// <summary>
        /// Returns null until InvalidateBaseInfoCache has created the cache for this type.
        /// </summary>
        public XWBaseInfoCache GetBaseInfoCache(string typeName)
        {
            if(XWSettings.FindBaseInfo(typeName) == null)
            {
                throw new Exception(typeName + "未注册");
            }
            if(!baseInfoCaches.ContainsKey(typeName))
            {
                return null;
            }
            return baseInfoCaches[typeName];
        }
	}
}
