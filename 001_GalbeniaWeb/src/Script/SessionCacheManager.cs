/*
 * Keeps per-session data in the ASP.NET application cache under keys built from the session ID and
 * an item ID. When a row threshold is configured, a large DataTable is also written to
 * DataTableCache on a background thread. For such a table the cache holds only a placeholder with
 * a weak reference, and the request's Items holds the table itself. Get returns that table, the
 * still-live weakly referenced one, or a copy read back from DataTableCache. A named mutex per
 * session and item orders the background write before readers, which wait through WaitWriteEnd.
 * Remove also drops the external copy where one may exist, and a per-request marker keeps a
 * removed item from being restored in the same request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using Galbenia.Common;
using Galbenia.Web.Script.Internal;
using Galbenia.Logging;

namespace Galbenia.Web.Script
{
#pragma warning disable 1591
	/// <summary>
	/// Session管理类
	/// </summary>
	public static class SessionCacheManager
	{
		/// <summary>
		/// Prefix of every cache key; Clear finds a session's entries by this prefix plus the
		/// session ID.
		/// </summary>
		private const string cPrefix = "__";
		/// <summary>
		/// Appended to a cache key in HttpContext.Items to record that the item was removed during
		/// this request.
		/// </summary>
		private const string CacheRemovedPostfix = "_removed";
		/// <summary>
		/// Items key set by SetCacheInitializing; while it is present, Remove leaves the external
		/// table cache alone.
		/// </summary>
		private const string CacheInitializing = "__initializing";

		/// <summary>
		/// int.MinValue means external caching is off, because UseExternalCache needs at least -1.
		/// A configured value is clamped to at least -1, so -1 sends every DataTable, even an empty
		/// one, outside.
		/// </summary>
		private static int recordThreshold = int.MinValue;
		private static bool isDebugging = false;

		/// <summary>
		/// Stays null unless a threshold is configured; the code paths guarded by UseExternalCache
		/// rely on it being set then.
		/// </summary>
		private static DataTableCache tableCache;

		static SessionCacheManager()
		{
			string debug = ConfigurationManager.AppSettings["SessionCache.Debug"];
			isDebugging = debug != null && debug.ToLower() == "true";

			debug = ConfigurationManager.AppSettings["SessionCache.ExternalCacheRecordThreshold"];
			// The provider and file path are read only when a threshold is set. Example: "500"
			// gives a threshold of 500, and "-5" becomes -1.
			if (!string.IsNullOrEmpty(debug))
			{
				// 为设置为负数防止意外
				recordThreshold = Math.Max(int.Parse(debug), -1);

				// Any provider value other than "memcached", compared case-insensitively, passes
				// false to DataTableCache.
				debug = ConfigurationManager.AppSettings["SessionCache.ExternalCacheProvider"];
				bool useMemcached = debug != null && debug.ToLower() == "memcached";

				debug = ConfigurationManager.AppSettings["SessionCache.FilePath"];
				tableCache = new DataTableCache(useMemcached, debug, isDebugging);

				// Runs during type initialization, so the external store is cleared before any Add
				// or Get of this class executes.
				ClearAll();
			}
		}

		/// <summary>
		/// 清理所有缓存
		/// </summary>
		/// <remarks>
		/// 在应用程序启动时静态构造中会自动调用。
		/// 在其它时候应用程序不应该调用。
		/// </remarks>
		public static void ClearAll()
		{
			// A failure is logged as fatal and not rethrown, so an error here does not make the
			// static constructor fail.
			if (tableCache != null)
			{
				try
				{
					tableCache.ClearAll();
				}
				catch (Exception e)
				{
					Log.Fatal("清理所有缓存失败", e);
				}
			}
		}

		/// <summary>
		/// True only when a threshold was configured, since the unset value int.MinValue lies below
		/// -1.
		/// </summary>
		private static bool UseExternalCache
		{ get { return recordThreshold >= -1; } }

		/// <summary>
		/// Example: session "abc" and item "list" give "__abc_list".
		/// </summary>
		private static string GetCacheKey(string sessionID, string itemID)
		{
			return cPrefix + sessionID + '_' + itemID;
		}

		/// <summary>
		/// Uses the same session and item pair without the prefix, cut to 260 characters.
		/// Thread_WriteDataTable and WaitWriteEnd both derive the name here, so they share one
		/// mutex.
		/// </summary>
		private static string GetMutexName(string sessionID, string itemID)
		{
			string name = sessionID + '_' + itemID;
			return name.Length <= 260 ? name : name.Substring(0, 260);
		}

		/// <summary>
		/// Small or non-table data goes straight into the cache with a 12-hour absolute expiry. A
		/// DataTable over the threshold gets a placeholder in the cache, a strong reference in this
		/// request's Items, and a background write to the external store.
		/// </summary>
		internal static void Add(string sessionID, string itemID, object data)
		{
			string key = GetCacheKey(sessionID, itemID);
			HttpContext context = HttpContext.Current;
			Cache cache = context.Cache;
			if (!GetNeedExternalCache(data))
			{
				// 放到缓存里缓存12小时
				cache.Insert(key, data, null,
					DateTime.Now.AddHours(12d), TimeSpan.Zero);
			}
			else
			{
				// The cast holds because GetNeedExternalCache returns true only for a DataTable.
				DataTable table2 = (DataTable)data;
				// The table is named after the item ID; Get sets the same name again after reading
				// it back.
				table2.TableName = itemID;

				DataTableCache.InitCacheInfo(table2);

				// 设置缓存信息
				DataTableCacheInfo info = new DataTableCacheInfo();
				// Only a weak reference is kept in the cache, so once the request's Items are gone
				// the table can be collected, and later requests read the external copy through
				// LoadCache.
				info.TableReference = new WeakReference(table2);
				// Inserted without expiration, unlike the small-data branch.
				cache.Insert(key, info);

				// 替换为内存中的对象
				context.Items[key] = table2;

				// 放到磁盘上
				Thread diskThread = new Thread(Thread_WriteDataTable);
				// 设置线程为后台线程防止阻碍 AppDomain 的卸载
				diskThread.IsBackground = true;
				// Thread.Start passes a single object, so everything the write needs is bundled
				// here.
				ThreadStartParam param = new ThreadStartParam();
				param.Info = info;
				param.SessionID = sessionID;
				param.ItemID = itemID;
				param.Table = table2;
				diskThread.Start(param);
			}
		}

		/// <summary>
		/// Runs on the background thread. It waits for any earlier write of the same item, takes
		/// the named mutex, writes the table, and in finally drops the table reference and releases
		/// the mutex. Errors are logged rather than rethrown, because an unhandled exception on
		/// this thread would end the process.
		/// </summary>
		private static void Thread_WriteDataTable(object state)
		{
			ThreadStartParam param = (ThreadStartParam)state;
			string sessionID = param.SessionID;
			string itemID = param.ItemID;

			Mutex mutex = null;
			try
			{
				Stopwatch watch = Stopwatch.StartNew();

				WaitWriteEnd("写缓存时", sessionID, itemID, watch);

				string mutexName = GetMutexName(sessionID, itemID);
				// Takes ownership of the mutex, so readers that open it by name block until
				// this write releases it.
				mutex = new Mutex(false, mutexName);
				try
				{
					// An abandoned mutex still passes ownership to this thread, so the write goes
					// ahead.
					mutex.WaitOne();
				}
				catch (AbandonedMutexException)
				{
				}

				// The stopwatch was started before the waits, so its elapsed time includes them.
				tableCache.Write(sessionID, itemID, param.Table, watch);
			}
			catch (Exception e)
			{
				Log.Fatal(string.Format("写表到缓存“{0}”失败",
					DataTableCache.FormatCacheID(sessionID, itemID)), e);
			}
			finally
			{
				// Clearing this reference leaves the placeholder's weak reference as the only link
				// from this class, so the table can be collected.
				param.Table = null;
				if (mutex != null)
				{
					mutex.ReleaseMutex();
					mutex.Close();
				}
			}
		}
		private sealed class ThreadStartParam
		{
			public string SessionID;
			public string ItemID;
			public DataTableCacheInfo Info;
			public DataTable Table;
		}

		/// <summary>
		/// Example: with a threshold of 1000, a 1500-row table goes external and a 1000-row table
		/// stays in the cache; any data that is not a DataTable stays in the cache.
		/// </summary>
		private static bool GetNeedExternalCache(object data)
		{
			if (UseExternalCache && data is DataTable)
			{
				DataTable table = (DataTable)data;
				return table.Rows.Count > recordThreshold;
			}
			return false;
		}

		/// <summary>
		/// Throws outside a request or where session state is unavailable, so the public overloads
		/// need a live session.
		/// </summary>
		private static string SessionID
		{
			get
			{
				HttpContext context = HttpContext.Current;
				if (context == null)
				{
					throw new InvalidOperationException();
				}
				HttpSessionState session = context.Session;
				if (session == null)
				{
					throw new InvalidOperationException("当前上下文没有Session");
				}
				return session.SessionID;
			}
		}
		/// <summary>
		/// 将数据向Session缓存中添加
		/// </summary>
		/// <param name="itemID">要添加的缓存项的ID</param>
		/// <param name="data">数据对象</param>
		public static void Add(string itemID, object data)
		{
			Add(SessionID, itemID, data);
		}

		/// <summary>
		/// 将内存调试信息写入Log文件
		/// </summary>
		private static void DebugLog(string format, params object[] args)
		{
			// Skips formatting entirely unless SessionCache.Debug was "true".
			if (!isDebugging) return;

			string message = string.Format(format, args);
			Log.Info(message);
		}
		private static void DebugLogState(string format, string sessionID, string itemID)
		{
			string cacheID = DataTableCache.FormatCacheID(sessionID, itemID);
			DebugLog(format, cacheID);
		}

		/// <summary>
		/// If the key is missing and was not removed in this request, this tries to re-create a
		/// placeholder from the external store, waiting at most once for a running write. A
		/// placeholder is then replaced by the table from Items, from the weak reference, or from
		/// the external store.
		/// </summary>
		internal static object Get(string sessionID, string itemID)
		{
			HttpContext context = HttpContext.Current;
			string key = GetCacheKey(sessionID, itemID);
			object answer = context.Cache.Get(key);
			// The removed marker stops an item that was removed earlier in this request from being
			// restored.
			if (answer == null && !context.Items.Contains(key + CacheRemovedPostfix))
			{
				// 是否发生过缓存恢复
				if (UseExternalCache)
				{
					// A miss may mean the write is still running. WaitWriteEnd returns true only
					// if it actually waited, and only then is the check repeated.
					if (!CheckRestoreCache(
						context, sessionID, itemID, key, out answer))
					{
						// 取缓存时写缓存未准备好
						Stopwatch watch = Stopwatch.StartNew();
						if (WaitWriteEnd("取缓存时", sessionID, itemID, watch))
						{
							CheckRestoreCache(
								context, sessionID, itemID, key, out answer);
						}
					}
				}

				if (answer == null)
				{
					DebugLogState("缓存丢失：{0}", sessionID, itemID);
				}
			}

			// Cache中是DataTableCacheInfo？
			if (answer is DataTableCacheInfo)
			{
				DataTableCacheInfo info = (DataTableCacheInfo)answer;

				// Within the request that added or already loaded the table, Items holds it, so
				// the same instance is returned.
				answer = context.Items[key];
				if (answer == null)
				{
					// If LoadCache returns null, answer stays the null read from Items and is
					// returned as null.
					DataTable table = LoadCache(sessionID, itemID, info);
					if (table != null)
					{
						// 修正TableName（从文件名、弱引用无法恢复）
						table.TableName = itemID;

						answer = table;

						// 放到请求项缓存里
						context.Items[key] = answer;
					}
				}
			}

			return answer;
		}

		/// <summary>
		/// Stores a fresh placeholder with no table reference, so LoadCache will read from the
		/// external store. Returns false with a null answer when the store lacks the item.
		/// </summary>
		private static bool CheckRestoreCache(
			HttpContext context, string sessionID, string itemID, string key, out object answer)
		{
			// 看能否从磁盘和内存恢复
			if (tableCache.Exists(sessionID, itemID))
			{
				answer = new DataTableCacheInfo();
				context.Cache.Insert(key, answer);

				DebugLogState("表恢复使用缓存：{0}", sessionID, itemID);
				return true;
			}
			else
			{
				answer = null;
				return false;
			}
		}

		private static DataTable LoadCache(string sessionID, string itemID, DataTableCacheInfo cacheInfo)
		{
			// A live weak reference means the table from Add is still in memory, so no external
			// read is needed.
			if (cacheInfo.TableReference != null && cacheInfo.TableReference.IsAlive)
			{
				// 请求项缓存里有，直接返回

				DebugLogState("表没被回收：{0}", sessionID, itemID);
				return (DataTable)cacheInfo.TableReference.Target;
			}
			else
			{
				if (cacheInfo.TableReference != null)
				{
					// Clearing the dead reference sends later calls straight to the external read.
					lock (cacheInfo)
					{
						cacheInfo.TableReference = null;
					}
					DebugLogState("表已被回收：{0}", sessionID, itemID);
				}

				Stopwatch watch = Stopwatch.StartNew();
				// Waits for any write of the same item first, so the read comes after it.
				WaitWriteEnd("读缓存时", sessionID, itemID, watch);
				return tableCache.Read(sessionID, itemID, watch);
			}
		}

		/// <summary>
		/// 等待内存缓存写入磁盘完毕
		/// </summary>
		/// <returns>如果等待了正在进行的写入返回true，否则返回false</returns>
		private static bool WaitWriteEnd(string state, string sessionID, string itemID, Stopwatch watch)
		{
			string mutexName = GetMutexName(sessionID, itemID);
			bool createdNew;
			// createdNew is false when the named mutex already exists, as it does while
			// Thread_WriteDataTable holds it. The wait then ends when that write releases the
			// mutex; if the mutex is new, no write is pending and false is returned.
			using (Mutex mutex = new Mutex(false, mutexName, out createdNew))
			{
				if (!createdNew)
				{
					try
					{
						mutex.WaitOne();
					}
					catch (AbandonedMutexException)
					{ // WaitOne时写线程被强行终止（在线程外写进程被强行终止情况下）
					}
					// Released straight away, since ownership was taken only to learn that the
					// write had finished.
					mutex.ReleaseMutex();
					DebugLog("{0}等待缓存写完成：费时 {1:n0}毫秒，SessionID {2}，ItemID {3}"
						, state, watch.ElapsedMilliseconds, sessionID, itemID);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 从Session缓存中获取一个数据
		/// </summary>
		/// <param name="itemID">要获取的缓存项的ID</param>
		/// <returns>缓存项对象</returns>
		/// <remarks>
		/// 如果是一个DataTable对象那么此函数总返回同一个对象。
		/// </remarks>
		public static object Get(string itemID)
		{
			// Uses the overload taking a session ID, which does the restore and loading, so a
			// large table is returned as the DataTable.
			return Get(SessionID, itemID);
		}

		/// <summary>
		/// 从Session缓存中移除一个数据
		/// </summary>
		internal static void Remove(string sessionID, string itemID)
		{
			if (sessionID == null) sessionID = SessionID;
			string key = GetCacheKey(sessionID, itemID);
			HttpContext context = HttpContext.Current;
			Cache cache = context.Cache;

			// 在Web服务器重启恢复Session时不能访问外部缓存
			if (tableCache != null && !context.Items.Contains(CacheInitializing))
			{
				// The external copy is removed only when the cache holds a placeholder or nothing.
				// An entry of any other type was stored directly and has no external copy.
				object cachedItem = cache.Get(key);
				bool hasCacheInfo = cachedItem is DataTableCacheInfo;
				if (cachedItem == null || hasCacheInfo)
				{ // 是DataTableCacheInfo，或已被清空
					RemoveTableCache(hasCacheInfo, sessionID, itemID);
				}
			}
			// Runs even while initializing, so the cache entry is removed and the removed marker
			// is set in every case.
			RemoveFromHttpContextCache(cache, key);
		}

		private static void RemoveTableCache(bool hasCacheInfo, string sessionID, string itemID)
		{
			int begin = Environment.TickCount;
			// Without a placeholder, Exists is checked first, because the cache entry may be gone
			// while an external copy remains.
			if (hasCacheInfo || tableCache.Exists(sessionID, itemID))
				// 可能是DataTable 
			{
				tableCache.Remove(sessionID, itemID);
			}

			// TickCount difference in milliseconds; removals taking over one second are logged.
			int end = Environment.TickCount - begin;
			if (end > 1000)
			{
				string key = GetCacheKey(sessionID, itemID);
				Log.Info(string.Format("移除TableCache“{0}”费时 {1}", key, end));
			}
		}

		internal static bool RemoveFromHttpContextCache(string sessionID, string itemID)
		{
			Cache cache = HttpContext.Current.Cache;
			string key = GetCacheKey(sessionID, itemID);
			return RemoveFromHttpContextCache(cache, key);
		}
		/// <summary>
		/// Returns whether an entry was removed. The marker is set either way, so Get in this
		/// request will not restore the item.
		/// </summary>
		private static bool RemoveFromHttpContextCache(Cache cache, string key)
		{
			object answer = cache.Remove(key);

			HttpContext.Current.Items[key + CacheRemovedPostfix] = true;

			return answer != null;
		}

		internal static void SetCacheInitializing()
		{
			// Outside a request there are no Items to mark, so the call does nothing.
			if (HttpContext.Current == null) return;

			HttpContext.Current.Items[CacheInitializing] = true;
		}

		/// <summary>
		/// 从Session缓存中移除一个数据
		/// </summary>
		/// <param name="itemID">要移除的缓存项的ID</param>
		public static void Remove(string itemID)
		{
			Remove(SessionID, itemID);
		}

		/// <summary>
		/// 清空当前缓存
		/// </summary>
		public static void Clear(HttpSessionState session)
		{
			string sessionID = session.SessionID;

			// Clears the session's external store first, then collects the matching cache keys and
			// removes them afterwards.
			if (UseExternalCache)
			{
				tableCache.Clear(sessionID);
			}

			// 清除一小部分（即其中的key以“__”开头的）
			string prefix = cPrefix + sessionID;
			IList<string> keys = new List<string>();
			Cache cache = HttpContext.Current.Cache;
			foreach (DictionaryEntry entry in cache)
			{
				string key = (string)entry.Key;
				if (key.StartsWith(prefix))
					keys.Add(key);
			}

			foreach (string key in keys)
			{
				cache.Remove(key);
			}
		}

		/// <summary>
		/// 如果一个表有修改，可以考虑调用此函数把缓存作废。
		/// </summary>
		internal static void UpdateCacheInfo(DataTable table)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}

			// Only resets the table's cache info through DataTableCache; entries already in the
			// cache are not touched here.
			DataTableCache.InitCacheInfo(table);
		}

		/// <summary>
		/// Cache placeholder for an externally stored table. TableReference is null after a restore
		/// or once the table was found collected.
		/// </summary>
		private sealed class DataTableCacheInfo
		{
			public WeakReference TableReference;
		}
	}
#pragma warning restore 1591
}
