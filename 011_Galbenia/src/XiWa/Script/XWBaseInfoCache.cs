/*
 * Keeps an incremental cache of base-info records for one configured type, keyed by the string
 * form of each record's key field. GetRecord answers lookups. On a miss it calls Refresh, which
 * asks the type's data provider for rows past the highest version seen so far and merges them in.
 * Keys that still miss are remembered, so repeated lookups of them do not refetch. Invalidate
 * makes the next GetRecord refresh once before looking up, and Clear restarts from version zero.
 * TypeName must be set before any refresh, because the config is looked up by it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
    public class XWBaseInfoCache
    {
        /// <summary>
        /// Maps the key string to its IHashObject record. It is synchronized because lookups can
        /// run beside a refresh.
        /// </summary>
        private Hashtable baseInfoCache = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// Highest version value merged so far. It is passed to GetDelta so that only rows past it
        /// are fetched. It is raised only by rows that carry the version field.
        /// </summary>
        private int lastMaxVersion = 0;
        public Hashtable BaseInfoCache
        {
            get
            {
                return baseInfoCache;
            }
        }
        private string typeName;
        public string TypeName
        {
            set
            {
                this.typeName = value;
            }
        }
        private bool forceRefresh = false;
        
        /// <summary>
        /// Keys that were still absent after a refresh. The same object serves as the lock that
        /// serializes refreshes started from GetRecord.
        /// </summary>
        private IDictionary<string,bool> missedMap = new System.Collections.Concurrent.ConcurrentDictionary<string,bool>();
        public XWBaseInfoCache()
        {
        }
        
        public void Invalidate()
        {
            forceRefresh = true;
            
        }
        /// <summary>
        /// Maps a record's KeyField value to its KeyId value. It is filled only while UseKeyId is
        /// true, and only for rows that carry a version value.
        /// </summary>
        private HashObject keyValueIndexs = new HashObject();
        internal IHashObject KeyValueIndexs
        {
            get
            {
                return keyValueIndexs;
            }
        }
        
        /// <summary>
        /// Returns the cached record for keyValue, or null. A forced refresh from Invalidate runs
        /// first, under a double check so only one caller performs it. A key already recorded as
        /// missed returns null without refreshing again, so later it can only be found after an
        /// Invalidate-driven refresh adds it.
        /// </summary>
        public IHashObject GetRecord(object keyValue)
        {
            if (forceRefresh)
        	{
        		lock (missedMap)
        		{
        			if (forceRefresh)
        			{
        				forceRefresh = false;
        				Refresh();
        			}
        		}
        	}
            // A null key returns null, but only after any pending forced refresh has run.
            if(keyValue == null)
            {
                return null;
            }
            string skey = keyValue.ToString();
            IHashObject info = (IHashObject)baseInfoCache[skey];
            // A first miss refreshes under the lock and looks again. If the key is still absent,
            // it is recorded so the next miss skips the fetch.
            if(info == null && !missedMap.ContainsKey(skey))
            {
                lock (missedMap)
                {
                    Refresh();
                    info = (IHashObject)baseInfoCache[skey];
                    if (info == null)
                    {
                    	missedMap[skey] = true;
                    }
                }
            }
            return info;
        }
        
        /// <summary>
        /// Pulls the delta for this type and merges it into the cache. If the type has no config,
        /// nothing happens. The version field comes from the config, or falls back to XWSettings,
        /// and the method throws if neither names one. Example: with lastMaxVersion 10, if rows
        /// versioned 11 and 14 arrive, both are stored and lastMaxVersion becomes 14.
        /// </summary>
        public void Refresh()
        {
            XWBaseInfoConfig config = XWSettings.FindBaseInfo(typeName);
            if (config==null)
            {
                return;
            }
            string versionKey = config.BaseInfoMaxVersionField;
            if(string.IsNullOrEmpty(versionKey))
            {
                versionKey = XWSettings.BaseInfoMaxVersionField;
            }
            if(versionKey != null)
            {
                // The version field name is lowercased before it is looked up in each row.
                versionKey = versionKey.ToLower();
            }
            if(string.IsNullOrEmpty(versionKey))
            {
                throw new InvalidOperationException(string.Format("没有设置【{0}】BaseInfoMaxVersionField字段",typeName));
            }
            IXWBaseInfoCacheDataProvider provider = config.GetCacheDataProvider();
            IHashObjectList infoList = provider.GetDelta(lastMaxVersion);
            // Rows are keyed by KeyId when UseKeyId holds, otherwise by KeyField.
            string keyName = config.UseKeyId ? config.KeyId : config.KeyField;
            for (int i = 0; i < infoList.Count; i++)
            {
                IHashObject info = infoList[i];
                string key = info.GetValue<string>(keyName);
                // Rows whose key is null or empty are skipped entirely and do not advance the
                // version.
                if (!string.IsNullOrEmpty(key))
                {
                    // Hashtable.Add throws on a duplicate key, so a newer row replaces the old one
                    // by removing it first.
                    if (baseInfoCache.ContainsKey(key))
                    {
                        baseInfoCache.Remove(key);
                    }
                    baseInfoCache.Add(key, info);
                    if (info.ContainsKey(versionKey) && info[versionKey] != null)
                    {
                        if (config.UseKeyId)
                        {
                            keyValueIndexs[info.GetValue<string>(config.KeyField)] = info.GetValue<string>(config.KeyId);  
                        }
                        lastMaxVersion = Math.Max(lastMaxVersion, info.GetValue<int>(versionKey));
                    }
                }
            }
        }
        
        /// <summary>
        /// Empties the records and resets the version to 0, so the forced refresh on the next
        /// GetRecord fetches from the start. The missed-key set and key index are left as they are.
        /// </summary>
        public void Clear()
        {
            baseInfoCache.Clear();
            lastMaxVersion = 0;
            Invalidate();
        }
    }
}
