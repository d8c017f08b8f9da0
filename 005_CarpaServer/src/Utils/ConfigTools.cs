/*
 * Caches one configuration hash per database name, keyed case-insensitively. An entry is filled on
 * demand from the GetConfigData delegate for the current UserInfo.Database. Every lookup, add and
 * remove locks the dictionary. Invalidation either removes one entry or swaps in a new, empty
 * dictionary.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.Utils
{
    public class ConfigTools
    {
        private GetConfigData getConfigData;
        private IDictionary<string, IHashObject> dataList;

        private ConfigTools()
        {
            // The public constructor chains here through this(), so the dictionary exists before
            // the delegate is stored.
            InitialDataList();
        }

        public ConfigTools(GetConfigData getConfigData)
            : this()
        {
            this.getConfigData = getConfigData;
        }

        private static string DataBase
        {
            get { return UserInfo.Database; }
        }

        public IHashObject Data
        {
            get
            {
                IHashObject result;
                bool found;
                IDictionary<string, IHashObject> list = dataList;
                // The field is copied to a local first. The lock and the lookup then use the same
                // instance even if InvalidateAllCache replaces dataList at the same moment.
                lock (list)
                {
                    found = list.TryGetValue(DataBase, out result);
                }
                if (found)
                {
                    return result;
                }
                else
                {
                    // On a miss, the entry is loaded and the getter calls itself again. AddData
                    // keeps an existing entry, so if two threads load at once, the first value
                    // stored wins.
                    RefreshCache();
                    return Data;
                }
            }
        }

        private void RefreshCache()
        {
            IHashObject data = getConfigData();
            AddData(DataBase, data);
        }

        public void InvalidateCache()
        {
            RemoveData(DataBase);
        }

        public void InvalidateCache(string dataBase)
        {
            RemoveData(dataBase);
        }

        public void InvalidateAllCache()
        {
            // The whole dictionary is replaced rather than cleared, which drops every database's
            // entry at once.
            InitialDataList();
        }

        private void AddData(string key, IHashObject value)
        {
            lock (dataList)
            {
                if (!dataList.ContainsKey(key))
                {
                    dataList.Add(key, value);
                }
            }
        }

        private void RemoveData(string key)
        {
            lock (dataList)
            {
                if (dataList.ContainsKey(key))
                {
                    dataList.Remove(key);
                }
            }
        }

        private void InitialDataList()
        {
            // Ignoring case means Db1 and DB1 share a single cache entry.
            dataList = new Dictionary<string, IHashObject>(StringComparer.InvariantCultureIgnoreCase);
        }

    }
}
