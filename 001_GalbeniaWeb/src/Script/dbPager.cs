/*
 * Runs a pager's database query once, keeps the resulting DataTable in a per-session cache, and
 * serves sorting, filtering, paging and summaries from that table's DefaultView.
 * DbPagerDataSourceBase fills the cache on demand through DoQuery, keyed by SessionID and PagerId,
 * or in a plain field when there is no session. SetQueryParams and SetOrders may drop the cache so
 * that the next read queries again. DbPagerInfo finds a pager's data source through
 * Controller.GetPagerInfo and edits cached rows in place without touching the database. DbPage
 * exposes those edits to pages using the current Session, and the two DbPagerDataSource classes
 * keep the query parameters, one untyped and one converted to T.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Web.UI;
using System.Web;
using System.Web.SessionState;

namespace Galbenia.Web.Script {
	/// <summary>
	/// Each helper passes the page's current Session and the pager id on to DbPagerInfo.
	/// </summary>
	public class DbPage : Page {
		protected DbHelper DbHelper {
			get { return DbHelper.GetContextDbHelper(); }
		}

		/// <summary>
		/// 取得 DbPager 的查询 DataTable。
		/// 不要使用 DataSource.DataTable，它可能会因为内存不足而被回收。
		/// </summary>
		protected DataTable GetDbPagerDataTable(string pagerId) {
			// Reads through QueryData, so an empty cache triggers a fresh database query.
			return DbPagerInfo.GetDbPagerDataTable(Session, pagerId);
		}

		/// <summary>
		/// 在查询结果表（DbPagerDataSource.QueryData）中插入一个新的数据行。但在数据库中并没有真正插入数据。
		/// </summary>
		protected void AddRowToPagerDataSourceCache(string pagerId, HashObject data) {
			// Does nothing when the pager has no cached table, because DbPagerInfo reads
			// QueryCache rather than QueryData.
			DbPagerInfo.AddRowToPagerDataSourceCache(Session, pagerId, data);
		}

		/// <summary>
		/// 协助 DbPager 在服务器端刷新数据行。
		/// </summary>
		protected void ModifyRowInPagerDataSourceCache(string pagerId, string keyField, HashObject data) {
			DbPagerInfo.ModifyRowInPagerDataSourceCache(Session, pagerId, keyField, data);
		}

		protected void ModifyRowInPagerDataSourceCache(string pagerId, string[] keyFields, HashObject data) {
			DbPagerInfo.ModifyRowInPagerDataSourceCache(Session, pagerId, keyFields, data);
		}

		/// <summary>
		/// 协助 DbPager 在服务器端删除数据行。
		/// </summary>
		protected void DeleteRowInPagerDataSourceCache(string pagerId, string keyField, IComparable keyValue) {
			DbPagerInfo.DeleteRowInPagerDataSourceCache(Session, pagerId, keyField, keyValue);
		}

		/// <summary>
		/// 用于报表的缓存刷新。
		/// </summary>
		protected void InvalidatePagerDataSourceCache(string pagerId) {
			DbPagerInfo.InvalidatePagerDataSourceCache(Session, pagerId);
		}

		/// <summary>
		/// 让 DbPager 刷新数据集，并且重新定位当前行句柄到一个特定行。
		/// 注意：这个函数不更新数据内容，而是强制重读一遍数据库。如果要保存本页修改的内容并且刷新，
		///  应该先把数据保存到数据集中，然后调用 DbPager.UpdateDataRow，最后调用这个函数。
		/// </summary>
		/// <param name="pagerId">DbPager 的 ID。</param>
		/// <param name="keyField">pager 数据集里的关键字字段。</param>
		/// <param name="keyValue">定位行的关键字字段值。</param>
		/// <returns>如果数据集中有这样的行，返回 pager 重新定位后的当前行序号，
		/// 否则，DbPager 会设到数据集的第一行，并且返回 -1。.</returns>
		protected int InvalidatePagerDataSourceCache(string pagerId, string keyField, IComparable keyValue) {
			return DbPagerInfo.InvalidatePagerDataSourceCache(Session, pagerId, keyField, keyValue);
		}

		protected static object GetPagerDataSourceColumnExpands(object dataSource) {
			return PagerInfo.GetDataSourceColumnExpands(dataSource);
		}
	}

	/// <summary>
	/// pageParams starts as a new T and is replaced by ConvertToType&lt;T&gt; whenever
	/// SetPageParams is called.
	/// </summary>
	public class DbPage<T> : DbPage where T : new() {
		protected T pageParams;

		public DbPage() {
			this.pageParams = new T();
		}

		public override void SetPageParams(IDictionary<string, object> pageParams) {
			this.pageParams = ConvertToType<T>(pageParams);
		}
	}

	/// <summary>
	/// DbPagerDataSource 基类。
	/// 注意：在服务器端处理数据时，最好都通过表名调用列，而不是 row[&quot;表名.列名&quot;]，这样以后才
	/// 有可能支持修改数据，另外 dbPager-2.js 也会要求这样做。
	/// </summary>
	[Serializable]
	public abstract class DbPagerDataSourceBase : CustomDbPagerDataSource,
		IPagerDataCalcSummary, IPagerDataSourceGetQueryParams,
		IPagerDataSourceServerBinding, IPagerDataSourceSupportsShowAll, IMemoryPagerDataSource {

		/// <summary>
		/// When true, sorting is done on the cached table's DefaultView instead of by requerying.
		/// </summary>
		private bool useMemorySort = Settings.DbPagerDataSourceDefaultUseMemorySort;

		/// <summary>
		/// Read in SetQueryParams: when false, a reporting data source keeps its cached table after
		/// new parameters arrive.
		/// </summary>
		private bool needRequeryWhenReporting = true;

		/// <summary>
		/// A string cell equal to this marks a Sum or Average summary as hidden, and the summary
		/// then shows this text instead of a number.
		/// </summary>
		private const string cHiddenStr = "****";
		/// <summary>
		/// Set through IPagerDataSourceServerBinding and used by GetItemList to choose the shape of
		/// the result. As non-serialized fields they are false again after deserialization.
		/// </summary>
		[NonSerialized]
		private bool serverBinding;
		[NonSerialized]
		private bool showAll;
		// 如果 SessionID 是 null，就改用下面的字段，主要是为测试（在 Cmd 下不能用 Session）
		[NonSerialized]
		private DataTable queryCacheForTestOnly;

		/// <summary>
		/// 从 dbHelper 读数据库，返回数据集。
		/// </summary>
		protected abstract DataTable DoQuery(DbHelper dbHelper);

		protected DbPagerDataSourceBase(string connectionString)
			: base(connectionString) {
		}

		#region 数据处理
		
		public abstract object GetQueryParams();

		/// <summary>
		/// Returns the cached table when there is one. Otherwise it runs InternalDoQuery, then the
		/// optional AfterLoad, applies the memory sort, and stores the table. The sort prefers
		/// GetDataViewSort and falls back to GetQueryViewSort only when the former is empty.
		/// </summary>
		protected internal virtual DataTable GetQueryData() {
			DataTable table = QueryCache;
			if (table == null) {
				using (DbHelper dbHelper = CreateDbHelper()) {
					table = InternalDoQuery(dbHelper);
					if (this is IPagerDataAfterLoad) {
						table = (this as IPagerDataAfterLoad).AfterLoad(dbHelper, table);
					}
					if (this.UseMemorySort && table != null && table.Columns.Count > 0) {
						string s = GetDataViewSort();
						table.DefaultView.Sort = !String.IsNullOrEmpty(s) ? s : GetQueryViewSort();
					}
					if (this.SessionID != null) {
						// The table is named SessionID + "_" + PagerId, matching the key under
						// which it is cached.
						table.TableName = SessionID + "_" + PagerId;
						// 查询结果数继续缓存在Session中
						SessionCacheManager.Add(SessionID, PagerId, table);
					} else {
						queryCacheForTestOnly = table;
					}
				}
			}
			return table;
		}


		/// <summary>
		/// 这个函数用来返回 UseMemorySort 所要的排序字符串，以便完全模拟数据库的行为。
		/// 这个函数只是对默认实现的补充，而不是替换。
		/// </summary>	
		protected internal virtual string GetQueryViewSort() {
			// An empty string means no sort is applied when GetDataViewSort is also empty.
			return String.Empty;
		}

		/// <summary>
		/// 用于判断查询结果是否已经缓存在内存中，而不是会不会重新下载查询结果。
		/// </summary>
		public DataTable QueryCache {
			// Never queries; null means the next GetQueryData call will hit the database.
			get {
				return SessionID != null ? (DataTable)SessionCacheManager.Get(SessionID, PagerId) : queryCacheForTestOnly;
			}
		}

		public DataTable QueryData {
			get { return GetQueryData(); }
		}

		protected internal virtual DataTable InternalDoQuery(DbHelper dbHelper) {
			return DoQuery(dbHelper);
		}

		/// <summary>
		/// 让 DbPager 刷新数据集。
		/// </summary>
		public override void InvalidateCache() {
			SessionCacheManager.Remove(SessionID, PagerId);
		}

		public bool NeedRequeryWhenReporting {
			get { return needRequeryWhenReporting; }
			set { needRequeryWhenReporting = value; }
		}

		/// <summary>
		/// Requeries for normal use. While reporting, the cache is kept only if
		/// NeedRequeryWhenReporting is false.
		/// </summary>
		public override void SetQueryParams(IHashObject queryParams) {
			base.SetQueryParams(queryParams);
			if (!IsReporting || NeedRequeryWhenReporting) {
				InvalidateCache();
			}
		}

		public bool UseMemorySort {
			get { return useMemorySort; }
			set { useMemorySort = value; }
		}

		/// <summary>
		/// The current row filter is read before InvalidateCache, because dropping the table also
		/// drops its view's RowFilter; the filter is re-applied to the new table's view at the end.
		/// </summary>
		public override void SetOrders(DataOrder[] orders) {
			base.SetOrders(orders);
			string filter = LastDataViewFilter;
			if (!UseMemorySort) {
				// 如果是正常排序，则重新下载数据
				// 不论是单列/多列排序方式，都做重新排序 2014-06-18
				InvalidateCache();
			}
			DataTable queryData = GetQueryData();
			if (UseMemorySort) {
				if (queryData != null && queryData.Columns.Count > 0) {
					// The table locale governs string comparison in the view sort, so text columns
					// sort by zh-CN rules.
					queryData.Locale = System.Globalization.CultureInfo.GetCultureInfo("zh-CN");	//修正打印时自定义排序的Bug 2012-05-23
					queryData.DefaultView.Sort = GetDataViewSort();
				}
				// 2009.05：如果修改了排序字段，就更新时间戳。
				SessionCacheManager.UpdateCacheInfo(queryData);
			}
			if (!String.IsNullOrEmpty(filter)) {
				// 2015.03.13 如果有行过滤条件则叠加上
				queryData.DefaultView.RowFilter = filter;
			}
		}

		/// <summary>
		/// Builds an AND of the SqlExpr of every valid item, each one in parentheses. Items
		/// "A&gt;1" and "B='x'" give "(A&gt;1) AND (B='x')". With Append and an existing filter
		/// "C=2", the result is "C=2 AND (A&gt;1) AND (B='x')". With no valid items, sf is null and
		/// the row filter is cleared.
		/// </summary>
		public override void SetFilter(DataFilter filter) {
			base.SetFilter(filter);
			DataTable d = GetQueryData();
			// 2010.08：用 filter.SqlExpr 兼容 server-binding 的条件
			string sqlFilter = null;
			bool append = false;
			if (filter != null) {
				append = filter.Append;
				foreach (DataFilterItem item in filter.Items) {
					if (item.IsValid) {
						if (sqlFilter != null)
							sqlFilter += " AND ";
						sqlFilter += "(" + item.SqlExpr + ")";
					}
				}
			}
			// Append is ignored when there is nothing new to add or nothing existing to add to.
			if (sqlFilter == null || String.IsNullOrEmpty(d.DefaultView.RowFilter)) {
				append = false;
			}
			string sf = append ? d.DefaultView.RowFilter + " AND " + sqlFilter : sqlFilter;
			try {
				d.DefaultView.RowFilter = sf;
			} catch (Exception exp) {
				// Wraps the DataView error so the message shows the full expression that failed.
				throw new InvalidOperationException(String.Format("设置过滤失败，“{0}”", sf), exp);
			}
			// 2009.05：如果修改了过滤条件，就更新时间戳。
			SessionCacheManager.UpdateCacheInfo(d);
		}

		/// <summary>
		/// Reads only the cached table and returns null when nothing is cached, so it never
		/// triggers a query.
		/// </summary>
		private string LastDataViewFilter {
			get {
				DataTable d = this.QueryCache;
				if (d == null)
					return null;
				return d.DefaultView.RowFilter;
			}
		}

		#endregion

		#region IPagerDataSource Members (Part 3)

		void IPagerDataSourceServerBinding.SetServerBinding(bool value) {
			serverBinding = value;
		}


		void IPagerDataSourceServerBinding.SetShowAll(bool value) {
			showAll = value;
		}

		/// <summary>
		/// Counts the rows of the filtered view, not the raw table rows.
		/// </summary>
		public override int GetItemCount() {
			return GetQueryData().DefaultView.Count;
		}

		/// <summary>
		/// Returns DataTableToItemList without server binding. With server binding it returns
		/// DataTableToObjectList, or the whole table when ShowAll is set. Under server binding, a
		/// negative count means all rows of the table.
		/// </summary>
		public override object GetItemList(int first, int count) {
			DataTable table = GetQueryData();
			if (!serverBinding) {
				return DbHelper.DataTableToItemList(table, first, count);
			} else {
				if (!showAll) {
					if (count < 0) count = table.Rows.Count;
					return DbHelper.DataTableToObjectList(table, first, count);
				} else {
					return table;
				}
			}
		}

		#endregion

		#region IPagerDataCalcSummary Members

		/// <summary>
		/// 从数据表获取用于统计的数据。
		/// </summary>
		protected internal virtual DataTable GetQueryDataForSummary() {
			return GetQueryData();
		}
		
		/// <summary>
		/// First pass: fills Count, First and Last directly and collects Sum, Min, Max and Average
		/// items. Second pass: walks the view rows once, accumulating all the collected items
		/// together. Items that already have a Value are left as they are.
		/// </summary>
		void IPagerDataCalcSummary.CalcSummaryItems(SummaryItemCollection items) {
			DataTable table = GetQueryDataForSummary();
			DataView view = table.DefaultView;
			int count = view.Count;
			List<SummaryItem> moneyItems = new List<SummaryItem>();
			foreach (SummaryItem x in items) {
				SummaryItem item = x;
				// Changes the item's DataField in place, so the lowercased name stays on the item
				// afterwards.
				if (FieldNameIgnoreCase) {
					item.DataField = item.DataField.ToLower();
				}
				if (item.Value == null) {
					if (item.SummaryKind == SummaryKind.Count) {
						item.Value = count;
					}
					else if ((item.SummaryKind == SummaryKind.First || item.SummaryKind == SummaryKind.Last) && count > 0) {
						// First and Last take their values from the view, so the current sort and
						// filter apply. With an empty view they stay null.
						item.Value = view[item.SummaryKind == SummaryKind.First ? 0 : count - 1][item.DataField];
					}
					else if (item.SummaryKind == SummaryKind.Sum
						|| item.SummaryKind == SummaryKind.Min
						|| item.SummaryKind == SummaryKind.Max
						|| item.SummaryKind == SummaryKind.Average) {
						item.Value = null;
						moneyItems.Add(item);
					}
				}
			}
			if (moneyItems.Count > 0) {
				List<SummaryItem> fields = new List<SummaryItem>();
                List<SummaryItem> fieldOverflow = new List<SummaryItem>();
                // An optional hook on the subclass can exclude single rows from the accumulated
                // summaries.
                IPagerDataCalcSummaryRowFilter df = this as IPagerDataCalcSummaryRowFilter;
				for (int i = 0; i < count; i++) {
					DataRow row = view[i].Row;
					if (df != null && !df.FilterRow(row)) {
						continue;
					}
					foreach (SummaryItem x in moneyItems) {
						SummaryItem item = x;
						// All the following statements must be under this check.
						object valueObj = row[item.DataField];
						// Null, DBNull, and double infinity or NaN are skipped without changing
						// the summary.
						if (valueObj == null || valueObj is DBNull || IsInfinityOrNaN(valueObj)) {
							continue; // 忽略空值 2014-08-01
						}
						object itemValue = item.Value;
						if (item.SummaryKind == SummaryKind.Min 
							|| item.SummaryKind == SummaryKind.Max) {
							// For the first non-null value, the item takes that value and compares
							// it with itself, giving 0, so nothing else changes. After that, Min
							// replaces the value when the stored one is greater and Max when it is
							// smaller.
							IComparable itemValueCompare;
							if (itemValue != null) {
								itemValueCompare = (IComparable)itemValue;
							} else {
								itemValueCompare = (IComparable)valueObj;
							}
							if (itemValue == null) {
								item.Value = valueObj;
							}
							if (item.SummaryKind == SummaryKind.Min) {
								if (itemValueCompare.CompareTo(valueObj) > 0) {
									item.Value = valueObj;
								}
							} else if (item.SummaryKind == SummaryKind.Max) {
								if (itemValueCompare.CompareTo(valueObj) < 0) {
									item.Value = valueObj;
								}
							}
						} else {
							// A numeric string is parsed. A string equal to cHiddenStr marks the
							// item as hidden, and any other non-numeric string adds 0.
							decimal temp = 0.0M;
							if (valueObj is string) {
								string s = valueObj as string;
								if (!Decimal.TryParse(s, out temp)) {
									if (s == cHiddenStr) {
										if (!fields.Contains(item)) {
											fields.Add(item);
										}
									}
								}
							}
							else {
								try {
									// A value too large for decimal is skipped for this item only.
									temp = (decimal)Convert.ChangeType(valueObj, typeof(decimal));
								}
								catch (OverflowException) {
									// 比如客户端要求把 MaxValue 转换为 decimal，就会发生这种情况。
									continue;
								}
							}
							decimal itemValue_decimal = itemValue == null ? 0.0M : (decimal)itemValue;
                            try {
                                // Adds to the running decimal total after GetValueForSummary. An
                                // overflow marks the item, and its value is cleared at the end.
                                item.Value = itemValue_decimal + GetValueForSummary(item.DataField, temp);
                            }
                            catch (OverflowException) {
                                // 2009.12.11: 如果出现溢出，就不显示统计值。客户端会显示“金额过大”。
                                if (!fieldOverflow.Contains(item)) {
                                    fieldOverflow.Add(item);
                                }
                            }                        
						}
					}
                }
				foreach (SummaryItem x in moneyItems) {
					SummaryItem item = x;
					// Divides by count, the number of rows in the view, not the number of values
					// added. A sum of 30 over a 4-row view gives 7.5.
					if (item.SummaryKind == SummaryKind.Average) {
						if (count > 0 && item.Value != null) {
							item.Value = (decimal)item.Value / count;
						}
					}
				}
				// Applied after averaging and before the overflow pass, so a hidden item shows the
				// mask unless it also overflowed, in which case the overflow pass sets it to null.
				foreach (SummaryItem x in fields) {
					SummaryItem item = x;
					item.Value = cHiddenStr;
				}
				foreach (SummaryItem x in fieldOverflow) {
					SummaryItem item = x;
					item.Value = null; // do not show summary in this case.
				}
			}
		}

        /// <summary>
        /// Passes the value through unchanged unless Settings.DbPagerDataSourceRoundValueForSummary
        /// is on, in which case the subclass hook decides.
        /// </summary>
        private decimal GetValueForSummary(string dataField, decimal value) {
            if (!Settings.DbPagerDataSourceRoundValueForSummary)
                return value;
            return DoGetValueForSummary(dataField, value);
        }

        /// <summary>
        /// 子类继承这个函数，可以自动通过费率计算出费用。
        /// </summary>
        protected virtual decimal DoGetValueForSummary(string dataField, decimal value) {
            return value;
        }

        /// <summary>
        /// Only a boxed double is tested; every other type returns false.
        /// </summary>
        private static bool IsInfinityOrNaN(object valueObj) {
			if (valueObj.GetType() != typeof(double)) return false;
			double val = (double)valueObj;
			return Double.IsInfinity(val) || Double.IsNaN(val);
		}
		#endregion

		/// <summary>
		/// 与 KXDataGridView 中的同名字段不要混淆；这个函数是为将来的 History.aspx 预备的。
		/// </summary>
		internal IHashObjectList GetPreloadItems(string fields) {
			DataTable table = this.QueryData;
			IHashObjectList list = new HashObjectList();
			IList<DataColumn> preloadColumns = new List<DataColumn>();
			string[] cols = fields.Split(',');
			DataColumn moneyField = null;
			foreach (string name in cols) {
				if (!String.IsNullOrEmpty(name)) {
					DataColumn col = table.Columns[name];
					preloadColumns.Add(col);
					if (col.DataType == typeof(Decimal)) {
						moneyField = col;
					}
				}
			}
			if (moneyField == null) {
				throw new Exception(fields + " 中没有金额字段");
			}
			for (int i = 0; i < table.Rows.Count; i++) {
				DataRow row = table.Rows[i];
				object moneyValue = row[moneyField];
				if (moneyValue == DBNull.Value) {
					continue;
				}
				HashObject hash = new HashObject();
				hash["__rowIndex"] = i; // 用于 DbPager.JS 快速定位记录区行。
				foreach (DataColumn col in preloadColumns) {
					hash[col.ColumnName] = row[col];
				}
				list.Add(hash);
			}
			return list;
		}

		#region IMemoryPagerDataSource Members

		/// <summary>
		/// Marks every DbPagerDataSourceBase as an in-memory pager.
		/// </summary>
		bool IMemoryPagerDataSource.GetIsMemoryPager() {
			return true;
		}

		#endregion
	}

	/// <summary>
	/// DbPagerDataSource
	/// </summary>
	[Serializable]
	public abstract class DbPagerDataSource : DbPagerDataSourceBase {
		/// <summary>
		/// Starts as an empty HashObject. SetQueryParams calls the base first, which may drop the
		/// cache, and then stores the parameters.
		/// </summary>
		protected IHashObject queryParams;

		protected DbPagerDataSource(string connectionString) : base(connectionString) {
			this.queryParams = new HashObject();
		}

		public override void SetQueryParams(IHashObject queryParams) {
			base.SetQueryParams(queryParams);
			this.queryParams = queryParams;
		}

		public override object GetQueryParams() {
			return queryParams;
		}
	}

	/// <summary>
	/// 强类型化后的 DbPagerDataSource
	/// </summary>
	[Serializable]
	public abstract class DbPagerDataSource<T> : DbPagerDataSourceBase where T : new() {
		/// <summary>
		/// Starts as a new T. Each SetQueryParams call converts the incoming hash with
		/// ConvertToType&lt;T&gt; after the base has handled cache invalidation.
		/// </summary>
		protected T queryParams;

		protected DbPagerDataSource(string connectionString) : base(connectionString) {
			this.queryParams = new T();
		}

		public override object GetQueryParams() {
			return this.queryParams;
		}

		public override void SetQueryParams(IHashObject queryParams) {
			base.SetQueryParams(queryParams);
			this.queryParams = ConvertToType<T>(queryParams);
		}
	}

	/// <summary>
	/// Every lookup goes through Controller.GetPagerInfo(session, pagerId).DataSource. The
	/// row-editing methods change only the cached DataTable and never the database.
	/// </summary>
	internal static class DbPagerInfo {
		public static IPagerDataSource GetPagerDataSource(string pagerId) {
			return GetPagerDataSource(HttpContext.Current.Session, pagerId);
		}

		private static IPagerDataSource GetPagerDataSource(HttpSessionState session, string pagerId) {
			return Controller.GetPagerInfo(session, pagerId).DataSource;
		}

		private static DbPagerDataSourceBase GetDbPagerDataSource(HttpSessionState session, string pagerId) {
			IPagerDataSource ds = GetPagerDataSource(session, pagerId);
			// Only a DbPagerDataSourceBase has a query table, so any other pager source is
			// rejected here.
			if (!(ds is DbPagerDataSourceBase)) {
				throw new InvalidOperationException("dataSource 不是 DbPagerDataSource，而是 " + ds.GetType());
			}
			return (DbPagerDataSourceBase)ds;
		}

		/// <summary>
		/// Uses QueryData, which queries when needed. The editing methods below use QueryCache
		/// instead, so they do nothing when no table is cached.
		/// </summary>
		public static DataTable GetDbPagerDataTable(HttpSessionState session, string pagerId) {
			return GetDbPagerDataSource(session, pagerId).QueryData;
		}

		private static DataTable GetDbPagerQueryCache(HttpSessionState session, string pagerId) {
			return GetDbPagerDataSource(session, pagerId).QueryCache;
		}

		public static void AddRowToPagerDataSourceCache(HttpSessionState session, string pagerId, HashObject data) {
			DataTable table = GetDbPagerQueryCache(session, pagerId);
			if (table != null) {
				DataRow row = table.NewRow();
				UpdateRowData(table, row, data);
				table.Rows.Add(row);
			}
		}

		public static void InsertRowToPagerDataSourceCache(HttpSessionState session, string pagerId, HashObject data, int index) {
			DataTable table = GetDbPagerQueryCache(session, pagerId);
			if (table != null) {
				DataRow row = table.NewRow();
				UpdateRowData(table, row, data);
				// InsertAt places the row at the given position in the table's rows, while Add
				// appends it at the end.
				table.Rows.InsertAt(row, index);
			}
		}

		/// <summary>
		/// Only columns with a matching key in data are written, and a null becomes DBNull. Keys
		/// with no column are ignored. Columns missing from data keep their current value, or the
		/// default for a new row.
		/// </summary>
		private static void UpdateRowData(DataTable table, DataRow row, HashObject data) {
			// 2015.05.06：增强新增和修改的兼容性，忽略新增的字段。
			foreach (DataColumn column in table.Columns) {
				string name = column.ColumnName;
				if (data.ContainsKey(name)) {
					object val = data[name];
					row[column] = val == null ? DBNull.Value : val;
				}
			}
		}

		public static void ModifyRowInPagerDataSourceCache(HttpSessionState session, string pagerId, string keyField, HashObject data) {
			if (data.Keys.Count == 0) {
				throw new InvalidOperationException("数据至少要有一个字段");
			}
			// The key value is read from the same data that is written to the row.
			object keyValue = data[keyField];
			DataTable table = GetDbPagerQueryCache(session, pagerId);
			if (table != null) {
				DataRow row = FindRow(table, keyField, keyValue);
				if (row != null) {
					UpdateRowData(table, row, data);
				}
			}
		}

		/// <summary>
		/// Linear scan that returns the first row where every key field equals its value by
		/// Object.Equals. The values must already match the column types, which the caller ensures
		/// through ChangeKeyValueType.
		/// </summary>
		private static DataRow FindRow(DataTable table, string[] keyFields, object[] keyValues) {
			foreach (DataRow row in table.Rows) {
				bool b = true;
				for (int i = 0; i < keyFields.Length; i++) {
					string name = keyFields[i];
					object v = keyValues[i];
					// 老版本是用 text 是否相等的，似乎是为了允许其他类型。但这样，
					// 比如 DivisionCode 为 byte，poDivisionCode 为 string 时就会比较失败，而且也没有什么实际的需求。
					if (!Object.Equals(v, row[name])) {
						b = false;
						break;
					}
				}
				if (b) {
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// The key is converted to the column type first, for example a Guid column with the key
		/// string "N"-formatted. A null key matches no row.
		/// </summary>
		private static DataRow FindRow(DataTable table, string keyField, object keyValue) {
			// 2009.12：数据集使用 poPassNo(=Guid.ToString "N")，但是服务器返回的 PassNo 却是 byte[16]。解决的办法是转换 KeyValue 的类型
			// 2012.01.27：keyValue 可能为 null。
			keyValue = ChangeKeyValueType(keyField, keyValue, table);
			foreach (DataRow row in table.Rows) {
				if (Object.Equals(keyValue, row[keyField])) {
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// A string key for a Guid column goes through the Guid constructor, which accepts the "N"
		/// format. Any other key goes through Convert.ChangeType, so "12" for an Int32 column
		/// becomes 12.
		/// </summary>
		private static object ChangeKeyValueType(string keyField, object keyValue, DataTable table) {
			Type keyType = table.Columns[keyField].DataType;
			if (keyValue != null && keyValue.GetType() == typeof(string) && keyType == typeof(Guid)) {
				return new Guid((string)keyValue);
			}
			return Convert.ChangeType(keyValue, keyType);
		}

		public static void ModifyRowInPagerDataSourceCache(HttpSessionState session, string pagerId, string[] keyFields, HashObject data) {
			int n = keyFields.Length;
			// Only checks that data has at least as many keys as there are key fields, not that
			// those keys are among them.
			if (data.Keys.Count < n) {
				throw new InvalidOperationException("数据至少要有 " + n + " 个字段");
			}
			DataTable table = GetDbPagerQueryCache(session, pagerId);
			if (table != null) {
				object[] keyValues = new object[n];
				for (int i = 0; i < n; i++) {
					string name = keyFields[i];
					keyValues[i] = ChangeKeyValueType(name, data[name], table);
				}
				DataRow row = FindRow(table, keyFields, keyValues);
				if (row != null) {
					UpdateRowData(table, row, data);
				}
			}
		}

		public static void DeleteRowInPagerDataSourceCache(HttpSessionState session, string pagerId, string keyField, IComparable keyValue) {
			DataTable table = GetDbPagerQueryCache(session, pagerId);
			if (table != null) {
				DataRow row = FindRow(table, keyField, keyValue);
				if (row != null) {
					// Removes the row from the collection entirely instead of marking it deleted.
					table.Rows.Remove(row);
				}
			}
		}

		/// <summary>
		/// Works for any IPagerDataSource, not only DbPagerDataSourceBase.
		/// </summary>
		public static void InvalidatePagerDataSourceCache(HttpSessionState session, string pagerId) {
			IPagerDataSource ds = GetPagerDataSource(session, pagerId);
			if (ds != null) {
				ds.InvalidateCache();
			}
		}

		/// <summary>
		/// Only DbPagerDataSourceBase sources are handled; other sources return -1 and are not
		/// invalidated. QueryData requeries so the index comes from fresh data.
		/// </summary>
		public static int InvalidatePagerDataSourceCache(HttpSessionState session, string pagerId, string keyField, IComparable keyValue) {
			DbPagerDataSourceBase ds = GetPagerDataSource(session, pagerId) as DbPagerDataSourceBase;
			if (ds != null) {
				ds.InvalidateCache();
			}
			return ds != null ? DbHelper.IndexOfRow(ds.QueryData, keyField, keyValue) : -1;
		}
	}
}
