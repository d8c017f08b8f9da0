/*
 * Caches one object of type T per user, loaded on demand through a GetUserData delegate. By
 * default entries live in a shared two-level dictionary keyed first by the current user's database
 * and then by user ID, and each level is guarded by locking that dictionary itself. When
 * userSessionCache is set, Data keeps the object in SessionCacheManager under a prefixed key
 * instead. On a miss, reads load, store and look again, and the Invalidate methods remove entries
 * so the next read reloads them.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer.Utils
{
    public class UserCacheTools<T>
        where T : class
    {
        // 缓存的数据格式 database => userId => object
        private IDictionary<string, IDictionary<string, T>> allCache;

        // 获取用户数据，使用前要先初始化
        private GetUserData<T> GetUserData;


        // 是否是session缓存
        private bool userSessionCache;

        // session缓存的键值
        private string cacheKey;

        /// <summary>
        /// For example, a cacheKey of "menu" gives the session key "usercache_menu".
        /// </summary>
        private string CacheKey
        {
            get { return string.Format("usercache_{0}", cacheKey); }
        }

        private UserCacheTools()
        {
            allCache = new Dictionary<string, IDictionary<string, T>>();
        }

        public UserCacheTools(GetUserData<T> getUserData)
            : this()
        {
            GetUserData = getUserData;
        }

        private UserCacheTools(GetUserData<T> getUserData, string cacheKey)
            : this(getUserData)
        {
            // A null or empty key is rejected, so the session key always has text after
            // "usercache_".
            if (string.IsNullOrEmpty(cacheKey))
            {
                throw new Exception("缓存键值不能为空。");
            }

            this.cacheKey = cacheKey;
            userSessionCache = true;
        }

        // 当前用户的数据库
        public string DataBase
        {
            get
            {
                return UserInfo.Database;
            }
        }

        // 当前用户的帐号
        public string UserID
        {
            get
            {
                return UserInfo.UserID;
            }
        }

        // 获取数据库的缓存，如果没有则初始化缓存
        private IDictionary<string, T> Cache
        {
            get
            {
                IDictionary<string, T> cache;
                bool found;
                // Only the lookup runs under the lock. On a miss an empty dictionary is added and
                // the getter calls itself; because DictionaryAdd skips existing keys, two threads
                // racing here both return whichever dictionary was stored first.
                lock (allCache)
                {
                    found = allCache.TryGetValue(DataBase, out cache);
                }
                if (found)
                {
                    return cache;
                }
                else
                {
                    AddDataBaseCache(DataBase, new Dictionary<string, T>());
                    return Cache;
                }
            }
        }

        // 获取用户数据，不会返回空，初始化时会加载当前用户的缓存
        public T Data
        {
            get
            {
                if (userSessionCache)
                {
                    return GetSessionCacheData();
                }

                return GetCacheData();
            }
        }


        // 获取数据库缓存中当前用户的数据，如果没有则尝试刷新缓存，如果依然为空则返回null
        private T GetCacheData()
        {
            T data;
            IDictionary<string, T> cache = Cache;
            bool found;
            lock (cache)
            {
                // A stored null counts as found, so a null from GetUserData is cached and returned
                // as null rather than triggering another load.
                found = cache.TryGetValue(UserID, out data);
            }
            if (found)
            {
                return data;
            }
            else
            {
                // The recursive call normally finds the entry just added; if another thread added
                // this user first, DictionaryAdd keeps that entry and it is the one returned.
                RefreshCache();
                return GetCacheData();
            }
        }

        // 获取Session的当前用户缓存
        private T GetSessionCacheData()
        {
            object data = SessionCacheManager.Get(CacheKey);
            if (data == null)
            {
                RefreshSessionCache();
                return GetSessionCacheData();
            }
            else
            {
                // An object of another type under the same key is treated like a miss and triggers
                // a fresh load.
                T temp = (data as T);
                if (temp == null)
                {
                    RefreshSessionCache();
                    return GetSessionCacheData();
                }
                return temp;
            }
        }

        // 刷新Session缓存的数据
        private void RefreshSessionCache()
        {
            T data = GetUserData(UserID);
            SessionCacheManager.Add(CacheKey, data);
        }

        // 刷新数据库缓存的数据
        private void RefreshCache()
        {
            T data = GetUserData(UserID);
            AddUserCache(UserID, data);
        }

        // 刷新
        public void InvalidateCache()
        {
            if (userSessionCache)
            {
            }
            else
                RemoveDataBaseCache(DataBase);
        }

        // 刷新当前用户缓存
        public void InvalidateUserCache()
        {
            RemoveUserCache(UserID);
        }

        // 刷新指定用户缓存
        public void InvalidateUserCache(string userID)
        {
            // The removal targets only the current user's database, so userID is looked up within
            // that database's dictionary alone.
            RemoveUserCache(userID);
        }

        private void AddUserCache(string key, T value)
        {
            DictionaryAdd<string, T>(Cache, key, value);
        }

        private void RemoveUserCache(string key)
        {
            // Going through Cache creates an empty dictionary for the database if none exists, so
            // removing an unknown database or user does not fail.
            DictionaryRemove<string, T>(Cache, key);
        }

        private void AddDataBaseCache(string key, IDictionary<string, T> value)
        {
            DictionaryAdd<string, IDictionary<string, T>>(allCache, key, value);
        }

        private void RemoveDataBaseCache(string key)
        {
            DictionaryRemove<string, IDictionary<string, T>>(allCache, key);
        }

        /// <summary>
        /// ContainsKey is checked inside the lock so two threads cannot both Add the same key.
        /// </summary>
        private static void DictionaryAdd<TKey, TValue>(IDictionary<TKey, TValue> dict, TKey key, TValue value)
        {
            if (dict == null)
            {
                throw new InvalidProgramException("开发错误，试图向空的字典中添加值");
            }
            lock (dict)
            {
                if (!dict.ContainsKey(key))
                {
                    dict.Add(key, value);
                }
            }
        }

        private static void DictionaryRemove<TKey, TValue>(IDictionary<TKey, TValue> dict, TKey key)
        {
            if (dict == null)
            {
                throw new InvalidProgramException("开发错误，试图向空的字典中添加值");
            }
            lock (dict)
            {
                if (dict.ContainsKey(key))
                {
                    dict.Remove(key);
                }
            }
        }
    }
}
