/*
 * Adds grouping, tree expansion, base-info filtering and per-field rounding on top of
 * DbPagerDataSourceBase. Raw query results go through InternalDoQuery: optional rounding, the
 * DoBeforeJoin hook, a base-info join and expression binding done by a short-lived helper, then
 * the DoAfterJoin hook. Client commands reach SetState, either directly or through DoGridConfig,
 * and set groupingState together with the baseInfoJoin, groupField, groupType and numberFields
 * state that the grouping routines read, so a command has to arrive before a grouped read.
 * GetQueryData then returns a grouped table chosen by groupingState; it is built lazily and kept
 * in the session cache under keys derived from PagerId. The has* flags record which cache entries
 * this instance wrote, and the CheckRemove methods clear only those entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script.Internal;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.Script
{
	/// <summary>
	/// Marked serializable, so every field below, including the grouping state and the cache flags,
	/// is part of the object's serialized state.
	/// </summary>
	[Serializable]
	public abstract class XWDbPagerDataSourceBase : DbPagerDataSourceBase, IPagerDataState, IPagerDataSourceGridConfig, IPagerDataInternalSummary
	{
		/// <summary>
		/// Query-parameter key that SetQueryParams reads to take the grouping state from the
		/// request, but only when the distributing flag is true.
		/// </summary>
		private const string STR_GroupingState = "groupingState";

		/// <summary>
		/// Query-parameter flag; only a true value lets SetQueryParams take the grouping state from
		/// the request.
		/// </summary>
		private const string STR_IsDistributing = "isDistributing";

		/// <summary>
		/// Column name that AppendChild adds; RowExpand and RowNoExpand use the same literal text
		/// when they write 1 or 0 to mark a node as open or closed.
		/// </summary>
		private const string STR_IsExpanded = "isexpanded";

		protected string ProcedureName { get; set; }

		protected const string STR_ProcedureName = "ProcedureName";

		/// <summary>
		/// Prefix for the session key of the full source copy of the collapse table, which is kept
		/// so that rows removed on collapse can be inserted again on expand.
		/// </summary>
		private const string STRING_PREFIX = "Source_";

		/// <summary>
		/// Passed by reference into every helper that CreatePagerHelper builds, so the list
		/// outlives each helper.
		/// </summary>
		private IList<XWBaseInfoJoin> baseInfoJoins = new List<XWBaseInfoJoin>();

		private IList<XWColumnExpressionInfo> columnExpressions = new List<XWColumnExpressionInfo>();

		/// <summary>
		/// Current mode: it picks the table that GetQueryData returns, and Group and GroupByDate
		/// read it to add detail rows and subtotal captions only in Expand.
		/// </summary>
		private GroupingState groupingState;

		/// <summary>
		/// Taken from DefaultXWGirdState on every SetState call; non-reporting queries reset
		/// groupingState to it, and GroupCollapseTable recomputes expression columns only when it
		/// is Collapse.
		/// </summary>
		private GroupingState defaultGroupingState;

		/// <summary>
		/// Column that holds a child count: CalcNumberFieldTotal sets it to 0 and Group then
		/// overwrites it from the base-info cache record.
		/// </summary>
		private string sonNumField;

		/// <summary>
		/// Column that receives group captions. For non-custom base-info grouping it is DataField
		/// plus "_" plus the display field, and the text before the first underscore is taken as
		/// the key column.
		/// </summary>
		private string groupField;

		/// <summary>
		/// Date sends DoGroup to DoDateGroup; any other value uses layer-based base-info grouping.
		/// </summary>
		private GroupType groupType;

		/// <summary>
		/// Entries carrying name, startdate and enddate; each one defines a date bucket, and a row
		/// falls into every bucket whose inclusive range covers it.
		/// </summary>
		private IList dateList;

		/// <summary>
		/// Column count taken before the base-info join, so it leaves out joined columns.
		/// </summary>
		private int tableColumnCount;

		/// <summary>
		/// Set from TreeExpandInfo; together with UseXiWa3 and the XWBaseInfo group type it turns
		/// on child-row appending in collapse mode.
		/// </summary>
		private bool isUseTree;

		/// <summary>
		/// One join description reused by every command; each command overwrites TypeName,
		/// DataField and ExpandDataField before the grouping or tree code reads them.
		/// </summary>
		private XWBaseInfoJoin baseInfoJoin = new XWBaseInfoJoin();

		/// <summary>
		/// Maps a data field to a number type name; both GetRoundProcessedTable and
		/// DoGetValueForSummary skip rounding when the entry is missing or null.
		/// </summary>
		private IDictionary<string, object> numberTypeNames = new Dictionary<string, object>();

		/// <summary>
		/// Lower-cased names of the fields that are summed into subtotal rows; AppendChild keeps
		/// decimal values in child rows only for these fields.
		/// </summary>
		private IList<string> numberFields = new List<string>();

		/// <summary>
		/// Set by grid config or SetOrders; GetQueryViewSort uses it only while the cached query
		/// has that column.
		/// </summary>
		private string defaultOrderField;

		/// <summary>
		/// State hash taken from the grid info and replayed through SetState during DoGridConfig.
		/// </summary>
		private object gridStateParams;

		/// <summary>
		/// Keyed by target column; each value holds SummaryExpression and TypeName and is evaluated
		/// on every subtotal row. LoadStateData replaces the whole object.
		/// </summary>
		private IHashObject summaryExpression = new HashObject();
		 
		/// <summary>
		/// Distinct field list; rounding during a query runs only when the list is non-empty.
		/// </summary>
		private IList<string> xwNumberDataFieldsForRound = new List<string>();

		/// <summary>
		/// True once GroupExpandTable has stored its table in the session, so
		/// CheckRemoveGroupExpandTable knows there is something to remove.
		/// </summary>
		private bool hasGroupExpandTable;

		/// <summary>
		/// Set when the collapse table is stored under GroupCollapseTableKey by GroupCollapseTable
		/// or CollapseGroupExpand.
		/// </summary>
		private bool hasGroupCollapseTable;

		/// <summary>
		/// Set when GetSourceDataTable stores the full source copy of the collapse table.
		/// </summary>
		private bool hasSourceGroupCollapseTable;

		/// <summary>
		/// Key prefixes for BaseInfoFilter; a row is kept when its base-info key starts with any of
		/// them.
		/// </summary>
		private object[] baseInfoFilterValues;

		/// <summary>
		/// Set by the latest CollapseGroupExpand call; it changes GroupCollapseTableKey and makes
		/// tree rows match on ExpandDataField when that is set.
		/// </summary>
		private bool clientEnableTreeExpand;

		/// <summary>
		/// 根据当前参数创建一个<see cref="XWPagerDataSourceHelper"/>实例。
		/// </summary>
		/// <returns>新建的<see cref="XWPagerDataSourceHelper"/>实例。</returns>
		private XWPagerDataSourceHelper CreatePagerHelper()
		{
			// A new helper on each call; the lists are passed in, not copied here, so helpers
			// share this instance's configuration.
			return new XWPagerDataSourceHelper(baseInfoJoins, numberFields, columnExpressions, numberTypeNames);
		}

		/// <summary>
		/// 获取数据表的列数。
		/// </summary>
		public int TableColumnCount
		{
			// Filled by InternalDoQuery, so it reads 0 until a query has run.
			get { return tableColumnCount; }
		}

		internal string GroupExpandTableKey
		{
			// For example, PagerId "p1" gives "p1_groupExpand".
			get { return string.Format("{0}_groupExpand", PagerId); }
		}

		internal string GroupCollapseTableKey
		{
			// With tree expand on, the key is PagerId itself; flipping the flag moves the table's
			// location, which is why CollapseGroupExpand moves cached tables between keys.
			get { return clientEnableTreeExpand ? PagerId : string.Format("{0}_groupCollapse", PagerId); }
		}

		internal string BaseInfoFilterTableKey
		{
			get { return string.Format("{0}_BaseInfoFilter", PagerId); }
		}

		internal IList<XWBaseInfoJoin> BaseInfoJoins
		{
			get { return baseInfoJoins; }
		}

		internal IList<XWColumnExpressionInfo> ColumnExpressions
		{
			get { return columnExpressions; }
		}

		/// <summary>
		/// 分组状态。
		/// </summary>
		public GroupingState GroupingState
		{
			get { return groupingState; }
			set { groupingState = value; }
		}

		/// <summary>
		/// 创建DbPagerDataSourceBase的实例。
		/// </summary>
		/// <param name="connectionString">数据库连接。</param>
		public XWDbPagerDataSourceBase(string connectionString)
			: base(connectionString)
		{
		}

		/// <summary>
		/// 查询。
		/// </summary>
		/// <param name="queryParams">查询条件。</param>
		public override void SetQueryParams(IHashObject queryParams)
		{
			// The base class processes the parameters first, then the grouping state is reset
			// here.
			base.SetQueryParams(queryParams);
			// In reporting mode the current groupingState is left unchanged.
			if (!IsReporting)
			{
				// Reset on every query; only a distributing request that carries a grouping state
				// keeps a different one.
				groupingState = defaultGroupingState;
				if (queryParams.ContainsKey(STR_IsDistributing) && queryParams.GetValue<bool>(STR_IsDistributing))
				{
					if (queryParams.ContainsKey(STR_GroupingState))
					{
						groupingState = queryParams.GetValue<GroupingState>(STR_GroupingState);
					}
				}
			}
		}

		public void SetXWNumberDataFieldsForRound(IList<string> dataFieldList)
		{
			// A null or empty list leaves the previous list in place instead of clearing it.
			if (dataFieldList == null || dataFieldList.Count == 0)
			{
				return;
			}
			// Otherwise the list is replaced as a whole, and duplicate names are dropped.
			xwNumberDataFieldsForRound.Clear();
			foreach (string field in dataFieldList)
			{
				if (!xwNumberDataFieldsForRound.Contains(field))
				{
					xwNumberDataFieldsForRound.Add(field);
				}
			}
		}

		/// <summary>
		/// The order of steps matters: rounding acts on raw columns, the column count is taken
		/// before the join, and expressions are bound after the join so they can use joined
		/// columns.
		/// </summary>
		protected internal override DataTable InternalDoQuery(DbHelper dbHelper)
		{
			DataTable table = base.InternalDoQuery(dbHelper);
			// Runs only when the global setting is on and at least one field is registered for
			// rounding.
			if (XWSettings.XWDbPagerDataSourceRound && xwNumberDataFieldsForRound.Count > 0)
			{
				table = GetRoundProcessedTable(table);
			}
			// The hook may return a different table; whatever it returns is the one that gets
			// joined.
			table = DoBeforeJoin(dbHelper, table);
			tableColumnCount = table.Columns.Count;
			XWPagerDataSourceHelper helper = CreatePagerHelper();
			helper.SourceTable = table;
			DataTable joinedTable = helper.JoinBaseInfo();
			// The hook sees the joined table before expression fields are bound to it.
			DoAfterJoin(dbHelper, joinedTable);
			helper.BindExpressionFields(joinedTable);
			return joinedTable;
		}

		private DataTable GetRoundProcessedTable(DataTable table)
		{
			// Clone copies only the schema, so every row is rebuilt and the input table stays
			// unchanged.
			DataTable roundProcessedTable = table.Clone();
			foreach (DataRow row in table.Rows)
			{
				DataRow newRow = roundProcessedTable.NewRow();
				CopyRow(row, newRow, table);
				foreach (string dataField in xwNumberDataFieldsForRound)
				{
					object typeName;
					bool ok = numberTypeNames.TryGetValue(dataField, out typeName);
					bool hasColumn = table.Columns.Contains(dataField);
					// A field is rounded only when the column exists and a non-null number type is
					// mapped; other columns keep the copied value.
					if (hasColumn && ok && typeName != null)
					{
						newRow[dataField] = this.FormatDecimalValue(row[dataField], typeName.ToString());
					}
				}
				roundProcessedTable.Rows.Add(newRow);
			}
			return roundProcessedTable;
		}

		private object FormatDecimalValue(object value, string typeName)
		{
			// DBNull is returned unchanged, so empty cells stay empty.
			if (value == DBNull.Value)
			{
				return value;
			}
			// Convert.ToDecimal throws when a cell holds text that is not numeric.
			decimal val = Convert.ToDecimal(value);
			XWNumberTypeInfo typeInfo;
			// An unknown type name returns the value converted to decimal but not rounded.
			if (XWNumberConfig.NumberTypes.TryGetValue(typeName, out typeInfo))
			{
				// The type's Digits value is passed to NumberUtils.Round as the number of decimal
				// places.
				val = NumberUtils.Round(val, typeInfo.Digits);
				return val;
			}
			return val;
		}

		private void CopyRow(DataRow sourceRow, DataRow desRow, DataTable table)
		{
			foreach (DataColumn col in table.Columns)
			{
				// Copied by column name; the destination table has the same schema because it was
				// made by Clone.
				desRow[col.ColumnName] = sourceRow[col.ColumnName];
			}
		}

		/// <summary>
		/// Rounds summary values by the field's number type, and falls back to the base behaviour
		/// when the field is not mapped, is mapped to null, or names an unknown type.
		/// </summary>
		protected override decimal DoGetValueForSummary(string dataField, decimal value)
		{
			object numberTypeName;
			bool ok = numberTypeNames.TryGetValue(dataField, out numberTypeName);
			if (ok)
			{
				if (numberTypeName == null)
				{
					return base.DoGetValueForSummary(dataField, value);
				}
				string numberType = numberTypeName.ToString();
				XWNumberTypeInfo numberInfo;
				bool found = XWNumberConfig.NumberTypes.TryGetValue(numberType, out numberInfo);
				if (found)
				{
					return NumberUtils.Round(value, numberInfo.Digits);
				}
			}
			return base.DoGetValueForSummary(dataField, value);
		}

		/// <summary>
		/// Subclass hook before the base-info join; the default returns the table unchanged.
		/// </summary>
		protected virtual DataTable DoBeforeJoin(DbHelper dbHelper, DataTable table)
		{
			return table;
		}

		/// <summary>
		/// Subclass hook after the join and before expression binding; empty by default.
		/// </summary>
		protected virtual void DoAfterJoin(DbHelper dbHelper, DataTable table)
		{
		}

		/// <summary>
		/// Returns the remembered order field only while the cached query contains it; otherwise
		/// the field is cleared, so later calls also return an empty sort.
		/// </summary>
		protected internal override string GetQueryViewSort()
		{
			if (QueryCache != null && QueryCache.Columns.Contains(defaultOrderField))
			{
				return defaultOrderField ?? string.Empty;
			}
			defaultOrderField = string.Empty;
			return defaultOrderField;
		}

		private void UpdateGroup(object data)
		{
			// Switches to Expand and drops the cached expand table, so the next read regroups with
			// the newly loaded settings.
			groupingState = GroupingState.Expand;
			LoadStateData(data);
			CheckRemoveGroupExpandTable();
		}

		private void CollapseGroup(object data)
		{
			// Switches to Collapse and drops every cached grouped table this instance stored, so
			// the tree is rebuilt from the new settings.
			groupingState = GroupingState.Collapse;
			LoadStateData(data);
			CheckRemoveGroupExpandTable();
			CheckRemoveGroupCollapseTable();
			CheckRemoveSourceGroupCollapseTable();
		}

		/// <summary>
		/// Opens or closes one tree node in the cached collapse table and writes the edited table
		/// back under the current key.
		/// </summary>
		private void CollapseGroupExpand(object data)
		{
			IHashObject requestData = (IHashObject)data;
			IHashObject expandInfo = (IHashObject)requestData["TreeExpandInfo"];
			// This flag must be set before GroupCollapseTableKey is read, because the key depends
			// on it. Tables cached under the earlier key are moved to the new one.
			string previousKey = GroupCollapseTableKey;
			clientEnableTreeExpand = expandInfo.GetValue<bool>("EnableTreeExpand");
			// Tables are moved only in Collapse mode and only when the key has changed; for
			// PagerId "p1", turning tree expand on moves "p1_groupCollapse" to "p1".
			if (groupingState == GroupingState.Collapse && previousKey != GroupCollapseTableKey)
			{
				MoveSessionTable(previousKey, GroupCollapseTableKey);
				// The full source copy moves with it, for example from "Source_p1_groupCollapse"
				// to "Source_p1".
				MoveSessionTable(STRING_PREFIX + previousKey, STRING_PREFIX + GroupCollapseTableKey);
			}
			// The base table is the displayed tree; the source table is the full copy, created
			// from the base table on the first toggle.
			DataTable baseDataTable = SessionCacheManager.Get(SessionID, GroupCollapseTableKey) as DataTable;
			DataTable sourceDataTable = GetSourceDataTable();
			// Both tables missing means the session cache has lost its data, so the call throws.
			if (baseDataTable == null && sourceDataTable == null)
			{
				throw new Exception("会话超时，查询失败。请刷新该页，或重新登录。");
			}
			string pid = expandInfo.GetValue<string>("PId");
			bool isExpand = expandInfo.GetValue<bool>("isExpand");
			// Join fields are refreshed from the request because RowExpand and RowNoExpand read
			// them to choose the matching column.
			baseInfoJoin.TypeName = requestData.GetValue<string>("TypeName");
			baseInfoJoin.DataField = requestData.GetValue<string>("DataField");
			baseInfoJoin.ExpandDataField = requestData.GetValue<string>("ExpandDataField");
			if (isExpand)
			{
				RowExpand(baseDataTable, sourceDataTable, pid);
			}
			else
			{
				RowNoExpand(baseDataTable, sourceDataTable, pid);
			}
			// Any entry this instance stored earlier is removed before the edited table is added
			// back and the flag is set.
			CheckRemoveGroupCollapseTable();
			SessionCacheManager.Add(SessionID, GroupCollapseTableKey, baseDataTable);
			hasGroupCollapseTable = true;
		}

		public void RemoveOldSession()
		{
			// Removes the full source copy; the next GetSourceDataTable call rebuilds it from
			// whatever the displayed table holds then.
			SessionCacheManager.Remove(SessionID, (STRING_PREFIX + GroupCollapseTableKey));
		}

		private void MoveSessionTable(string oldKey, string newKey)
		{
			// Nothing happens when the old key has no entry; the new key is cleared first so the
			// Add does not meet an existing entry.
			object table = SessionCacheManager.Get(SessionID, oldKey);
			if (table != null)
			{
				SessionCacheManager.Remove(SessionID, oldKey);
				SessionCacheManager.Remove(SessionID, newKey);
				SessionCacheManager.Add(SessionID, newKey, table);
			}
		}

		/// <summary>
		/// Returns the stored full copy; on the first toggle it builds that copy from the displayed
		/// table, copying ItemArray values so the two tables share no rows.
		/// </summary>
		private DataTable GetSourceDataTable()
		{
			DataTable sourceTable = SessionCacheManager.Get(SessionID, STRING_PREFIX + GroupCollapseTableKey) as DataTable;
			DataTable baseTable = SessionCacheManager.Get(SessionID, GroupCollapseTableKey) as DataTable;
			if (sourceTable == null && baseTable != null)
			{
				sourceTable = baseTable.Clone();
				foreach (DataRow row in baseTable.Rows)
				{
					sourceTable.Rows.Add(row.ItemArray);
				}
				SessionCacheManager.Add(SessionID, STRING_PREFIX + GroupCollapseTableKey, sourceTable);
				hasSourceGroupCollapseTable = true;
			}
			return sourceTable;
		}

		private void RowNoExpand(DataTable dataTable, DataTable sourceDataTable, string pid)
		{
			DataView view = dataTable.DefaultView;
			// ExpandDataField is used only when tree expand is on and the field is set; otherwise
			// DataField is used.
			string expressionField = clientEnableTreeExpand && !string.IsNullOrEmpty(baseInfoJoin.ExpandDataField) ? baseInfoJoin.ExpandDataField : baseInfoJoin.DataField;
			if (!string.IsNullOrEmpty(pid))
			{
				// A non-empty pid matches the node and its descendants by key prefix; for example
				// pid "01" matches "01", "0103" and "010305".
				view.RowFilter = string.Format("{0} like '{1}%'", expressionField, pid);
			}
			else
			{
				// Reached only with an empty pid, so the first template applies and rows with an
				// empty or null key match.
				string idrule = string.IsNullOrEmpty(pid) ? "{0} = '{1}' or {0} is null" : "{0} = '{1}'";
				view.RowFilter = string.Format(idrule, expressionField, pid);
			}
			if (view.Count > 0)
			{
				// The first matching row in view order is marked closed, and every other match is
				// deleted below.
				view[0]["isexpanded"] = 0;
			}
			// The full copy is marked too, so a later expand of a parent skips this node's
			// subtree.
			int expandedRowIndex = FindRowIndex(sourceDataTable, pid, expressionField);
			if (expandedRowIndex > -1)
			{
				sourceDataTable.Rows[expandedRowIndex]["isexpanded"] = 0;
			}
			// Deleting from the end keeps the lower view indexes valid, and stopping at 1 keeps
			// the node row itself.
			for (int i = view.Count - 1; i > 0; i--)
			{
				view.Delete(i);
			}
			// The filter is cleared so later readers of DefaultView see every row.
			view.RowFilter = "";
		}

		/// <summary>
		/// Copies the node's descendants from the full source copy into the displayed table,
		/// directly after the node.
		/// </summary>
		private void RowExpand(DataTable dataTable, DataTable sourceDataTable, string pid)
		{
			string field = clientEnableTreeExpand && !string.IsNullOrEmpty(baseInfoJoin.ExpandDataField) ? baseInfoJoin.ExpandDataField : baseInfoJoin.DataField;
			int rowIndex = FindRowIndex(dataTable, pid, field);
			int sourceRowIndex = FindRowIndex(sourceDataTable, pid, field);
			// pid has to be present in both tables; the indexers here and on the displayed table
			// use the found positions directly.
			DataRow sourceExpandedRow = sourceDataTable.Rows[sourceRowIndex];
			sourceExpandedRow["isexpanded"] = 1;
			dataTable.Rows[rowIndex]["isexpanded"] = 1;
			// Depth is measured by key length; node "01" has length 2, and its descendants such as
			// "0101" are longer.
			int startRowTag = sourceExpandedRow[field].ToString().Length;
			string ignoreTag = "";
			// Relies on descendants directly following their node in the source copy; the scan
			// stops at the first row whose key is not longer, which is a sibling or an ancestor.
			for (int i = sourceRowIndex + 1; i < sourceDataTable.Rows.Count; i++)
			{
				int currentSourceTag = sourceDataTable.Rows[i][field].ToString().Length;
				// For an empty-key node, only the rows that follow it with an empty key are
				// copied, up to the first non-empty key.
				if (startRowTag == 0)
				{
					if (currentSourceTag != 0)
					{
						break;
					}
					if (sourceDataTable.Rows[i][field].ToString() == "")
					{
						DataRow newRow = dataTable.NewRow();
						newRow.ItemArray = sourceDataTable.Rows[i].ItemArray;
						// Each copy goes right after the previous one, so source order is kept.
						dataTable.Rows.InsertAt(newRow, ++rowIndex);
						// A descendant that is marked closed is itself copied, but its key becomes
						// the prefix whose rows are skipped.
						if ("0".Equals(sourceDataTable.Rows[i]["isexpanded"].ToString()))
						{
							ignoreTag = sourceDataTable.Rows[i][field].ToString();
						}
					}
				}
				else if (currentSourceTag > startRowTag)
				{
					// Example: with "0102" closed, "010201" is skipped and "0103" is copied; only
					// the latest closed key is tracked.
					if (string.IsNullOrEmpty(ignoreTag) || !sourceDataTable.Rows[i][field].ToString().StartsWith(ignoreTag))
					{
						DataRow newRow = dataTable.NewRow();
						newRow.ItemArray = sourceDataTable.Rows[i].ItemArray;
						dataTable.Rows.InsertAt(newRow, ++rowIndex);
						if ("0".Equals(sourceDataTable.Rows[i]["isexpanded"].ToString()))
						{
							ignoreTag = sourceDataTable.Rows[i][field].ToString();
						}
					}
				}
				else
				{
					break;
				}
			}
		}

		/// <summary>
		/// Returns the index of the first row whose cell equals pid, or -1. The cell must hold a
		/// string to equal pid, and a null pid matches DBNull.
		/// </summary>
		private int FindRowIndex(DataTable dataTable, string pid, string columnName)
		{
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				object curid = dataTable.Rows[i][columnName];
				if ((curid != null && curid.Equals(pid)) || (pid == null && curid == DBNull.Value))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Parses a grouping request into the fields that DoGroup and its helpers read: join, group
		/// column, group type, summary expressions, tree flag and summary fields.
		/// </summary>
		private void LoadStateData(object data)
		{
			XWPagerDataSourceHelper helper = CreatePagerHelper();
			IHashObject requestData = (IHashObject)data;
			if (requestData["GridInfo"] != null)
			{
				// The grid info is applied without a grid config object.
				helper.SetGridConfig((HashObject)requestData.GetValue<HashObject>("GridInfo"), null);
			}
			baseInfoJoin.TypeName = requestData.GetValue<string>("TypeName");
			baseInfoJoin.DataField = requestData.GetValue<string>("DataField");
			baseInfoJoin.ExpandDataField = requestData.GetValue<string>("ExpandDataField");
			baseInfoJoin.IsCustomFieldGrouping = requestData.GetValue<bool>("IsCustomFieldGrouping");
			sonNumField = requestData.GetValue<string>("SonNumField");
			groupType = requestData.GetValue<GroupType>("GroupType");
			summaryExpression = requestData.GetValue<HashObject>("SummaryExpression");
			IHashObject treeExpandInfo = requestData.GetValue<IHashObject>("TreeExpandInfo");
			if (treeExpandInfo != null)
			{
				isUseTree = treeExpandInfo.GetValue<bool>("isUseTree");
			}
			if (groupType == GroupType.XWBaseInfo)
			{
				// Base-info grouping needs a registered type; an unregistered TypeName throws.
				var baseInfoConfig = XWSettings.FindBaseInfo(baseInfoJoin.TypeName);
				if (baseInfoConfig == null)
				{
					throw new Exception(baseInfoJoin.TypeName + "作为缓存基本信息未注册!");
				}
				baseInfoJoin.DisplayField = baseInfoConfig.DisplayField;
				groupField = baseInfoJoin.DataField;
				if (!baseInfoJoin.IsCustomFieldGrouping)
				{
					// For example, DataField "dept" with display field "name" gives the group
					// column "dept_name".
					groupField = baseInfoJoin.DataField + "_" + baseInfoConfig.DisplayField;
				}
				baseInfoJoin.RootLayerIdLength = requestData.GetValue<int>("RootLayerIdLength");
				// A value of 0 from the request falls back to the configured root key length.
				if (baseInfoJoin.RootLayerIdLength == 0)
				{
					baseInfoJoin.RootLayerIdLength = baseInfoConfig.RootLayerIdLength;
				}
				baseInfoJoin.GroupLayer = requestData.GetValue<int>("GroupLayer");
				baseInfoJoin.LayerGrowthLength = baseInfoConfig.LayerGrowthLength;
			}
			else
			{
				// Date grouping needs only the bucket list and the date column.
				dateList = requestData.GetValue<IList>("DateList");
				groupField = requestData.GetValue<string>("DataField");
			}
			object sumFields = (data as HashObject).GetValue<object>("SummaryFields");
			// The helper was built over numberFields, so the summary fields are loaded through it.
			helper.LoadNumberFields((IList)sumFields);
		}

		private void CancelGroup(object data)
		{
			// Leaves the tree mode, drops the expand table and the full source copy, and returns
			// reads to the ungrouped data.
			CheckRemoveGroupExpandTable();
			CheckRemoveSourceGroupCollapseTable();
			isUseTree = false;
			groupingState = GroupingState.None;
		}

		private void BaseInfoFilter(object data)
		{
			// Records the base-info type, key column and key prefixes, then drops any cached
			// filter table so BaseInfoFilterTable rebuilds on the next read.
			HashObject requestData = data as HashObject;
			baseInfoJoin.TypeName = requestData.GetValue<string>("TypeName");
			baseInfoJoin.DataField = requestData.GetValue<string>("KeyField");
			baseInfoJoin.ExpandDataField = requestData.GetValue<string>("ExpandDataField");
			baseInfoFilterValues = requestData.GetValue<object[]>("KeyValues");
			if (SessionCacheManager.Get(SessionID, BaseInfoFilterTableKey) != null)
			{
				SessionCacheManager.Remove(SessionID, BaseInfoFilterTableKey);
			}
			groupingState = GroupingState.BaseInfoFilter;
		}

		/// <summary>
		/// Dispatches a client command by its Command name with its Data payload. The default
		/// grouping state is updated on every call, including calls with an unknown command, which
		/// do nothing else.
		/// </summary>
		protected internal void SetState(object state)
		{
			XWPagerDataSourceHelper helper = CreatePagerHelper();
			IHashObject requestData = (IHashObject)state;
			string commandType = requestData.GetValue<string>("Command");
			object command = requestData.GetValue<object>("Data");
			defaultGroupingState = requestData.GetValue<GroupingState>("DefaultXWGirdState");
			switch (commandType)
			{
				case "UpdateJoins":
					helper.UpdateJoins(command);
					// Changed joins or expressions change the result columns, so all cached query
					// and group tables are invalidated.
					InvalidateCache();
					break;
				case "UpdateExpressions":
					helper.UpdateExpressions(command);
					InvalidateCache();
					break;
				case "UpdateGroup":
					UpdateGroup(command);
					break;
				case "CancelGroup":
					CancelGroup(command);
					break;
				case "CollapseGroup":
					CollapseGroup(command);
					break;
				case "CancelCollapse":
					// Cancelling a collapse does the same work as cancelling a group.
					CancelGroup(command);
					break;
				case "CollapseGroupExpand":
					CollapseGroupExpand(command);
					break;
				case "BaseInfoFilter":
					BaseInfoFilter(command);
					break;
				default:
					break;
			}
		}

		void IPagerDataState.SetState(object state)
		{
			SetState(state);
		}

		/// <summary>
		/// Stores the default order field and the state hash, applies the grid config, then replays
		/// the state and refreshes the summed fields only when a state was supplied.
		/// </summary>
		void IPagerDataSourceGridConfig.DoGridConfig(IHashObject gridInfo, GridConfigData gridConfig)
		{
			var helper = CreatePagerHelper();
			defaultOrderField = gridInfo.GetValue<string>("defaultOrderField");
			gridStateParams = gridInfo.GetValue<IHashObject>("State");
			helper.SetGridConfig(gridInfo, gridConfig);
			if (gridStateParams != null)
			{
				SetState(gridStateParams);
				InitNumberFields();
			}
		}

		/// <summary>
		/// Adds the lower-cased field of every summary item reported by AddSummaryItems; existing
		/// entries stay and duplicates are skipped.
		/// </summary>
		private void InitNumberFields()
		{
			SummaryItemCollection sums = new SummaryItemCollection();
			AddSummaryItems(sums);
			foreach (SummaryItem sum in sums)
			{
				string numField = sum.DataField.ToLower();
				if (!numberFields.Contains(numField))
				{
					numberFields.Add(numField);
				}
			}
		}

		private void SetChildRow(DataTable table, string dataField, MySortType type)
		{
			// Detail rows carry the subtotal's sortno minus one; for a subtotal with sortno 4, the
			// rows with sortno 3 become its children.
			DataRow[] rows = table.Select(string.Format("sortno={0}", (type.SortNo - 1).ToString()));
			foreach (DataRow row in rows)
			{
				MySortType child = new MySortType();
				child.Ascending = type.Ascending;
				child.DataField = row[dataField];
				child.dataType = type.dataType;
				child.SortNo = type.SortNo - 1;
				foreach (DataColumn col in row.Table.Columns)
				{
					// Each child keeps a full copy of its row keyed by column name, so the table
					// can be cleared and rebuilt from these copies.
					child.Row.Add(col.ColumnName, row[col.ColumnName]);
				}
				type.ChildRow.Add(child);
			}
		}

		#region IPagerDataSource 成员

		/// <summary>
		/// Sorts grouped rows by the first order only: groups are ordered by their subtotal value,
		/// and each group is rewritten in the table as children, then subtotal, then tree rows.
		/// </summary>
		private void SetGroupOrders(DataOrder[] orders, DataTable table)
		{
			ArrayList sortData = new ArrayList();

			// With no orders the table is left unchanged.
			if (orders == null || orders.Length == 0)
			{
				return;
			}
			DataOrder order = orders[0];
			Type dataType = table.Columns[order.DataField].DataType;
			foreach (DataRow dr in table.Rows)
			{
				// Subtotal rows have even sortno values and detail rows odd ones, because Group
				// and GroupByDate increment sortNo twice per group. Tree child rows that
				// AppendChild adds have no sortno; they stay below the row they follow.
				int rowSortNo;
				if (!int.TryParse(dr["sortno"].ToString(), out rowSortNo))
				{
					// A row without a sortno attaches to the latest subtotal; if there is none
					// yet, the row is not added to sortData and is not written back.
					if (sortData.Count > 0) ((MySortType)sortData[sortData.Count - 1]).TreeRows.Add(dr.ItemArray);
				}
				else if (rowSortNo % 2 == 0)
				{
					MySortType type = new MySortType();
					type.dataType = dataType;
					type.Ascending = order.Ascending;
					type.SortNo = rowSortNo;
					type.DataField = dr[order.DataField].ToString();
					SetChildRow(table, order.DataField, type);
					foreach (DataColumn col in table.Columns)
					{
						type.Row.Add(col.ColumnName, dr[col.ColumnName]);
					}
					sortData.Add(type);
				}
			}
			// Reverser compares groups using the order direction and the column's data type.
			IComparer comparer = new Reverser(order.Ascending, dataType);
			sortData.Sort(comparer);
			// The same table object is cleared and refilled, so the session-cached grouped table
			// is changed in place.
			table.Rows.Clear();
			foreach (MySortType type in sortData)
			{
				type.ChildSort();
				foreach (MySortType child in type.ChildRow)
				{
					DataRow row = table.NewRow();
					foreach (DataColumn column in table.Columns)
					{
						row[column.ColumnName] = child.Row[column.ColumnName];
					}
					table.Rows.Add(row);
				}
				DataRow newrow = table.NewRow();
				foreach (DataColumn column in table.Columns)
				{
					newrow[column.ColumnName] = type.Row[column.ColumnName];
				}
				table.Rows.Add(newrow);
				foreach (object[] items in type.TreeRows) table.Rows.Add(items);
			}
		}

		protected internal override DataTable GetQueryData()
		{
			return GetQueryData(groupingState);
		}

		/// <summary>
		/// Expand, Collapse and BaseInfoFilter each return their lazily cached table; every other
		/// state returns the ungrouped base data.
		/// </summary>
		protected internal DataTable GetQueryData(GroupingState state)
		{
			switch (state)
			{
				case GroupingState.Expand:
					return GroupExpandTable;
				case GroupingState.Collapse:
					return GroupCollapseTable;
				case GroupingState.BaseInfoFilter:
					return BaseInfoFilterTable;
				default:
					return base.GetQueryData();
			}
		}

		/// <summary>
		/// Summaries differ from the base data only in Collapse, where the tree table is filtered
		/// by GetGroupCollapseTable.
		/// </summary>
		protected internal override DataTable GetQueryDataForSummary()
		{
			switch (groupingState)
			{
				case GroupingState.Collapse:
					return GetGroupCollapseTable();
				default:
					return base.GetQueryData();
			}
		}

		private DataTable GetGroupCollapseTable()
		{
			DataTable table = GroupCollapseTable;
			// The table is returned unfiltered unless XiWa3 tree mode applies to a non-date
			// grouping.
			if (table == null || !XWSettings.UseXiWa3 || !isUseTree || groupType == GroupType.Date)
			{
				return table;
			}
			DataTable newTable = table.Clone();
			DataView view = table.DefaultView;
			// Keeps only group rows; AppendChild gives parents rowlevel GroupLayer and children
			// GroupLayer plus 1, so with GroupLayer 2 the filter keeps level 2 and children are
			// not counted twice.
			view.RowFilter = string.Format("rowlevel='{0}'", baseInfoJoin.GroupLayer);
			newTable = view.ToTable();
			// The filter is cleared so the cached table's view shows every row again.
			view.RowFilter = "";
			return newTable;
		}

		/// <summary>
		/// Always remembers the first order field; None sorts normally, Expand and Collapse re-sort
		/// the cached grouped table, and other states only record the field.
		/// </summary>
		public override void SetOrders(DataOrder[] orders)
		{
			if (orders != null && orders.Length > 0)
			{
				defaultOrderField = orders[0].DataField;
			}
			if (groupingState == GroupingState.None)
			{
				base.SetOrders(orders);
			}
			else if (groupingState == GroupingState.Expand)
			{
				SetGroupOrders(orders, GroupExpandTable);
			}
			else if (groupingState == GroupingState.Collapse)
			{

				SetGroupOrders(orders, GroupCollapseTable);
			}
		}

		public override void InvalidateCache()
		{
			base.InvalidateCache();
			// Group caches are cleared together with the base cache, because they are built from
			// its data.
			InvalidateCacheGroup();
		}

		/// <summary>
		/// 操作视图或数据后，清除分组缓存。
		/// </summary>
		private void InvalidateCacheGroup()
		{
			CheckRemoveGroupExpandTable();
			CheckRemoveGroupCollapseTable();
			CheckRemoveSourceGroupCollapseTable();
			// The filter table is removed even when this instance did not store it.
			SessionCacheManager.Remove(SessionID, BaseInfoFilterTableKey);
		}
		#endregion
		/// <summary>
		/// 检查并清除表格形式展开分组时的缓存表。
		/// </summary>
		private void CheckRemoveGroupExpandTable()
		{
			if (hasGroupExpandTable)
			{
				SessionCacheManager.Remove(SessionID, GroupExpandTableKey);
			}
		}

		/// <summary>
		/// 检查并清除树状展开分组时的缓存表。
		/// </summary>
		private void CheckRemoveGroupCollapseTable()
		{
			if (hasGroupCollapseTable)
			{
				SessionCacheManager.Remove(SessionID, GroupCollapseTableKey);
			}
		}

		private void CheckRemoveSourceGroupCollapseTable()
		{
			if (hasSourceGroupCollapseTable)
			{
				SessionCacheManager.Remove(SessionID, STRING_PREFIX + GroupCollapseTableKey);
			}
		}

		/// <summary>
		/// A new table copied through the base data's DefaultView, so the grouping code does not
		/// edit the base query's own table.
		/// </summary>
		private DataTable QueryDataView
		{
			get
			{
				return base.GetQueryData().DefaultView.ToTable();
			}
		}

		/// <summary>
		/// 表格形式展开分组。
		/// </summary>
		/// <value>表格形式展开分组。</value>
		internal DataTable GroupExpandTable
		{
			get
			{
				// Built by DoGroup on the first read and stored in the session; later reads return
				// the cached table until it is removed.
				DataTable table = (DataTable)SessionCacheManager.Get(SessionID, GroupExpandTableKey);
				if (table == null)
				{
					table = DoGroup(QueryDataView);
					SessionCacheManager.Add(SessionID, GroupExpandTableKey, table);
					hasGroupExpandTable = true;
				}
				return table;
			}
		}

		/// <summary>
		/// 树形展开分组。
		/// </summary>
		internal DataTable GroupCollapseTable
		{
			get
			{
				DataTable table = (DataTable)SessionCacheManager.Get(SessionID, GroupCollapseTableKey);
				if (table == null)
				{
					// The ungrouped copy is kept because its DefaultView also supplies the child
					// rows in tree mode.
					DataTable dataTable = QueryDataView;
					table = DoGroup(dataTable);
					if (defaultGroupingState == GroupingState.Collapse)
					{
						// Expression columns of the subtotal rows are recomputed only when the
						// default state is Collapse.
						ReCalExpressionColumn(table);
					}
					if (XWSettings.UseXiWa3 && isUseTree && groupType == GroupType.XWBaseInfo)
					{
						dataTable.DefaultView.Sort = string.Format("{0} desc", baseInfoJoin.DataField);
						// The source is sorted by DataField in descending order, and children are
						// appended one level below GroupLayer.
						table = AppendChild(dataTable.DefaultView.ToTable(), table, baseInfoJoin.GroupLayer + 1);
					}
					else
					{
						// Outside tree mode, any collapse table this instance stored is removed
						// before the Add below.
						CheckRemoveGroupCollapseTable();
					}
					SessionCacheManager.Add(SessionID, GroupCollapseTableKey, table);
					hasGroupCollapseTable = true;
				}
				return table;
			}
		}

		/// <summary>
		/// Evaluates each expression column against every row; a null result is stored as 0.
		/// </summary>
		private void ReCalExpressionColumn(DataTable answer)
		{
			if (answer != null)
			{
				foreach (XWColumnExpressionInfo row in ColumnExpressions)
				{
					foreach (DataRow dr in answer.Rows)
					{
						XWColumnExpression expression = new XWColumnExpression(row.Expression);
						object evaluate = expression.Evaluate(dr);
						dr[row.DataField] = evaluate == null ? 0 : evaluate;
					}
				}
			}
		}

		internal DataTable BaseInfoFilterTable
		{
			get
			{
				// Built by GetFilterQueryData on the first read; no flag is kept because
				// InvalidateCacheGroup removes it by key.
				DataTable table = (DataTable)SessionCacheManager.Get(SessionID, BaseInfoFilterTableKey);
				if (table == null)
				{
					table = GetFilterQueryData();
					SessionCacheManager.Add(SessionID, BaseInfoFilterTableKey, table);
				}
				return table;
			}
		}

		/// <summary>
		/// Keeps the rows whose base-info KeyField starts with one of the filter prefixes; when no
		/// row qualifies, no filter is applied and every row is returned.
		/// </summary>
		private DataTable GetFilterQueryData()
		{
			DataTable dt = base.GetQueryData();
			XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(baseInfoJoin.TypeName);
			XWBaseInfoCache cache = XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, baseInfoJoin.TypeName);
			IList<string> keyList = new List<string>();
			foreach (DataRow row in dt.Rows)
			{
				string dataKeyValue = row[baseInfoJoin.DataField].ToString();
				if (!string.IsNullOrEmpty(dataKeyValue))
				{
					// The cache record for a non-empty key is used directly, with no null check.
					string idKeyValue = cache.GetRecord(dataKeyValue).GetValue<string>(baseInfoConfig.KeyField);
					if (IsChildRowData(idKeyValue) && !keyList.Contains(dataKeyValue))
					{
						keyList.Add(dataKeyValue);
					}
				}
			}
			if (keyList.Count > 0)
			{
				string condition = null;
				foreach (string key in keyList)
				{
					if (condition != null)
					{
						condition += ",";
					}
					condition = condition + "'" + key + "'";
				}
				// For keys A and B the filter reads "<DataField> in ('A','B')".
				condition = baseInfoJoin.DataField + " in (" + condition + ")";
				dt.DefaultView.RowFilter = condition;
			}
			return dt.DefaultView.ToTable();
		}

		/// <summary>
		/// Prefix test: filter value "01" accepts "0103" but not "02" or "0".
		/// </summary>
		private bool IsChildRowData(string keyStr)
		{
			foreach (var value in baseInfoFilterValues)
			{
				string keyFilter = value.ToString();
				if (keyStr.Length >= keyFilter.Length && keyStr.Substring(0, keyFilter.Length) == keyFilter)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 树形分组中的子节点。
		/// </summary>
		/// <param name="sourceDataTable">基本数据源。</param>
		/// <param name="parentDataTable">父节点数据源。</param>
		/// <param name="level">层级。</param>
		/// <returns>追加子节点后的数据表。</returns>
		private DataTable AppendChild(DataTable sourceDataTable, DataTable parentDataTable, int level)
		{
			// With no parent rows, an empty table without columns is returned.
			if (parentDataTable == null || parentDataTable.Rows.Count == 0)
			{
				return new DataTable();
			}
			// The columns are added to the parent table itself before Clone, so the result and the
			// parent rows share this schema.
			parentDataTable.Columns.Add("rowlevel");
			parentDataTable.Columns.Add(STR_IsExpanded);
			DataTable resultDataTable = parentDataTable.Clone();
			for (int i = 0; i < parentDataTable.Rows.Count; i++)
			{
				DataRow row = parentDataTable.Rows[i];
				// Parent rows take level minus one; GroupCollapseTable passes GroupLayer plus 1,
				// so parents sit at GroupLayer.
				row["rowlevel"] = level - 1;
				resultDataTable.Rows.Add(row.ItemArray);
				DataView childView = GetChildren(sourceDataTable, row);
				if (childView.Count != 0)
				{
					// A parent that has children is marked open.
					resultDataTable.Rows[resultDataTable.Rows.Count - 1][STR_IsExpanded] = 1;
					DataTable childTable = childView.ToTable();
					// Added in the same order as on the parent table, so the ItemArray positions
					// of child rows line up with the result columns; children leave sortno empty.
					childTable.Columns.Add("sortno", typeof(int));
					childTable.Columns.Add("rowlevel");
					childTable.Columns.Add(STR_IsExpanded);
					for (int j = 0; j < childTable.Rows.Count; j++)
					{
						DataRow childRow = childTable.Rows[j];
						foreach (DataColumn clnx in childRow.Table.Columns)
						{
							// Decimal columns that are not summed fields are cleared in child
							// rows.
							if (clnx.DataType == typeof(decimal) && !numberFields.Contains(clnx.ColumnName))
							{
								childRow[clnx.ColumnName] = DBNull.Value;
							}
						}
						childRow["rowlevel"] = level;
						resultDataTable.Rows.Add(childRow.ItemArray);
					}
				}
			}
			return resultDataTable;
		}

		/// <summary>
		/// 找到分组数据的直接子行。
		/// </summary>
		/// <param name="sourceDataTable">数据源。</param>
		/// <param name="dataRow">分组行。</param>
		/// <returns>过滤出子行的数据视图。</returns>
		private DataView GetChildren(DataTable sourceDataTable, DataRow dataRow)
		{
			// Prefers ExpandDataField and falls back to DataField.
			string dataField = string.IsNullOrEmpty(baseInfoJoin.ExpandDataField) ? baseInfoJoin.DataField : baseInfoJoin.ExpandDataField;
			string val = dataRow[dataField].ToString();
			if (!string.IsNullOrEmpty(val))
			{
				// Matches strict descendants: val "01" gives "<field> like '01%' and Len(<field>)
				// > 2", which leaves out the node itself.
				sourceDataTable.DefaultView.RowFilter = string.Format("{0} like '{1}%' and Len({0}) > {2}", dataField, val, val.Length);
			}
			else
			{
				sourceDataTable.DefaultView.RowFilter = string.Format("{0} = '{1}'", dataField, val);
			}
			// The source table's DefaultView is returned with the filter still set; callers read
			// it right away.
			DataView dataView = sourceDataTable.DefaultView;
			return dataView;
		}

		/// <summary>
		/// 找到下一层的数据。
		/// </summary>
		/// <param name="sourceTable">数据源</param>
		/// <param name="currentLevel">当前层级数。</param>
		/// <returns>符合要求的集合。</returns>
		private DataTable GetNextLevelChildren(DataTable sourceTable, int currentLevel)
		{
			// Key length for a level: with RootLayerIdLength 2 and LayerGrowthLength 2, level 3
			// gives 2*2+2 = 6.
			int length = (currentLevel - 1) * baseInfoJoin.LayerGrowthLength + baseInfoJoin.RootLayerIdLength;
			DataTable resultTable = sourceTable.Clone();
			resultTable.Columns.Add("sortno", typeof(int));
			foreach (DataRow dr in sourceTable.Rows)
			{
				string value = dr[baseInfoJoin.DataField].ToString();
				if (value.Length == length)
				{
					resultTable.Rows.Add(dr.ItemArray);
				}
			}
			return resultTable;
		}

		/// <summary>
		/// 得到指定类型的DBNull值对象。
		/// </summary>
		/// <param name="dataType">需要获取DBNull值对象的数据类型。</param>
		/// <returns>指定类型的DBNull值对象。</returns>
		private object GetDBNullValue(Type dataType)
		{
			// Numeric types map to a boxed zero (int for short, int and long, double for double
			// and decimal); any other type maps to DBNull.
			if (dataType == typeof(short))
			{
				return 0;
			}
			if (dataType == typeof(int))
			{
				return 0;
			}
			if (dataType == typeof(long))
			{
				return 0;
			}
			if (dataType == typeof(double))
			{
				return 0.0;
			}
			if (dataType == typeof(decimal))
			{
				return 0.0;
			}
			return DBNull.Value;
		}

		/// <summary>
		/// Adds one subtotal row per index entry. sortNo is increased twice per group, so detail
		/// rows added in Expand get odd numbers and subtotals even ones: the first group gets 1 and
		/// 2, the second 3 and 4.
		/// </summary>
		private void Group(DataTable sourceTable, DataTable desTable, HashObject indexes)
		{
			int sortNo = 0;
			string dataField = groupField.Split(new char[] { '_' })[0];
			XWProfileCache cache = XWProfileCache.Current;
			foreach (KeyValuePair<string, object> pair in indexes)
			{
				sortNo++;
				DataRow newRow = desTable.NewRow();
				// Custom grouping writes the raw key as the caption; base-info grouping resolves
				// display fields.
				if (baseInfoJoin.IsCustomFieldGrouping)
				{
					DisplayCustomerField(newRow, pair.Key);
				}
				else
				{
					DisplayXWBaseInfoFields(newRow, pair);
				}

				ArrayList rows = ((IHashObject)pair.Value).GetValue<ArrayList>("RecordList");
				// Totals are computed before the summary expressions, which are evaluated against
				// the summed row.
				CalcNumberFieldTotal(newRow, rows, sortNo);
				CalcSummaryExpression(newRow);
				sortNo++;
				newRow["sortno"] = sortNo;
				// The child count is copied from the cached base-info record when that column
				// exists.
				if (cache.GetBaseInfoCache(baseInfoJoin.TypeName) != null && newRow.Table.Columns.Contains(sonNumField))
				{
					XWBaseInfoCache bic = cache.GetBaseInfoCache(baseInfoJoin.TypeName);
					if (bic != null && bic.GetRecord(pair.Key) != null)
					{
						newRow[sonNumField] = bic.GetRecord(pair.Key).GetValue<int>(sonNumField);
					}
				}
				desTable.Rows.Add(newRow);
			}
		}

		/// <summary>
		/// 处理自定义分组字段。
		/// </summary>
		/// <param name="sumRow">汇总行。</param>
		/// <param name="caption">汇总行的值。</param>
		private void DisplayCustomerField(DataRow sumRow, string caption)
		{

			// An empty key gets a fixed caption, with a subtotal suffix in Expand mode.
			string newCaption = string.IsNullOrEmpty(caption) ? "其他" : caption;
			sumRow[baseInfoJoin.DataField] = newCaption;
			if (groupingState == GroupingState.Expand)
			{
				sumRow[baseInfoJoin.DataField] = newCaption + " 小计：";
			}
		}

		/// <summary>
		/// 处理基本信息分组字段。
		/// </summary>
		/// <param name="sumRow">汇总行。</param>
		/// <param name="record">基本信息类别的属性包。</param>
		private void DisplayXWBaseInfoFields(DataRow sumRow, KeyValuePair<string, object> record)
		{
			// The key column is groupField up to its first underscore, for example "dept" from
			// "dept_name".
			string dataField = groupField.Split(new char[] { '_' })[0];
			var info = (IHashObject)record.Value;
			// ReSharper disable NotAccessedVariable
			var rows = info.GetValue<ArrayList>("RecordList");
			// ReSharper restore NotAccessedVariable
			string dataKeyValue = info.GetValue<string>(baseInfoJoin.DataField);
			// Without a key value the row gets no captions and keeps only its totals.
			if (dataKeyValue == null)
			{
				return;
			}
			object dataValueObject = XWPagerDataSourceHelper.GetBaseInfoDisplayFieldValue(XWProfileCache.Current, baseInfoJoin, dataKeyValue);
			// A missing display value is replaced by a fixed fallback caption.
			string dataValue = dataValueObject == null ? "  其他" : dataValueObject.ToString();
			var idKeyValue = info.GetValue<string>(dataField);
			sumRow[dataField] = string.IsNullOrEmpty(idKeyValue) ? DBNull.Value : (object)idKeyValue;
			if (groupingState == GroupingState.Expand)
			{
				// Expand mode writes only the subtotal caption and skips the extra display fields.
				sumRow[groupField] = dataValue + " 小计：";
				return;
			}
			sumRow[groupField] = dataValue;
			XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(baseInfoJoin.TypeName);
			if (baseInfoConfig == null)
			{
				return;
			}
			foreach (XWDisplayFieldInfo displayField in baseInfoConfig.DisplayFields)
			{
				string clientFieldValueName = dataField + "_" + displayField.DataField;
				// Other display fields of the type are filled when a column named key plus "_"
				// plus field exists; the group column is skipped because it is already set.
				if (sumRow.Table.Columns.Contains(clientFieldValueName) && !clientFieldValueName.Equals(groupField))
				{
					XWBaseInfoJoin join = new XWBaseInfoJoin();
					join.TypeName = baseInfoJoin.TypeName;
					join.DataField = baseInfoJoin.DataField;
					join.DisplayField = displayField.DataField;
					object value = XWPagerDataSourceHelper.GetBaseInfoDisplayFieldValue(XWProfileCache.Current, join, dataKeyValue);
					try
					{
						// Errors from assigning a value to the column are ignored, so one bad
						// field does not stop grouping.
						sumRow[clientFieldValueName] = value == null ? DBNull.Value : value;
					}
					catch
					{ }
				}
			}
		}

		/// <summary>
		/// 处理数值字段的合计。
		/// </summary>
		/// <param name="sumRow">当前数值合计行。</param>
		/// <param name="list">当前分组的数据集合。</param>
		/// <param name="sortNo">当前行的SortNo值。</param>
		private void CalcNumberFieldTotal(DataRow sumRow, ArrayList list, int sortNo)
		{
			// Sums each detail row into the subtotal; in Expand mode each detail row is first
			// copied into the table, so the details come before their subtotal.
			foreach (DataRow row in list)
			{
				if (groupingState == GroupingState.Expand)
				{
					GroupExpand(sumRow, sortNo, row);
				}

				foreach (string numField in numberFields)
				{
					if (!string.IsNullOrEmpty(numField) && row.Table.Columns.Contains(numField))
					{
						double sumValue = 0;
						object value = row[numField];
                        // Adds to the running total only when it parses as a number or is still
                        // DBNull, which counts as 0; a total of 10 plus a value of 2.5 stores
                        // 12.5.
                        if (double.TryParse(sumRow[numField].ToString(), out sumValue) || sumRow[numField] == DBNull.Value)
						{
							CalcNumberField(sumRow, numField, sumValue, value);
						}
					}
				}
				if (!string.IsNullOrEmpty(sonNumField) && sumRow.Table.Columns.Contains(sonNumField))
				{
					sumRow[sonNumField] = 0;
				}
			}
		}

		/// <summary>
		/// Adds a numeric value to the total. For string columns, non-numeric text containing '*'
		/// is copied as is and other non-empty text blanks the total; otherwise the total is left
		/// unchanged.
		/// </summary>
		private static void CalcNumberField(DataRow sumRow, string numField, double sumValue, object value)
		{
			double doubleVal = 0;
			bool result = double.TryParse(value.ToString(), out doubleVal);
			if (!result)
			{
				if (sumRow.Table.Columns[numField].DataType == typeof(string) && !string.IsNullOrEmpty(value.ToString()))
				{
					if (value.ToString().IndexOf('*') > -1)
					{
						sumRow[numField] = value;
						return;
					}
					sumRow[numField] = "";
					return;
				}
				return;
			}
			sumRow[numField] = sumValue + doubleVal;
		}

		/// <summary>
		/// 展开分组时，将记录插入到新行中。
		/// </summary>
		/// <param name="sumRow">当前数值合计行。</param>
		/// <param name="sortNo">当前行的SortNo值。</param>
		/// <param name="row">当前分组的数据行。</param>
		private static void GroupExpand(DataRow sumRow, int sortNo, DataRow row)
		{
			// Copies the columns both tables share, tags the row with the group's detail sortno
			// and adds it right away.
			DataRow newRow = sumRow.Table.NewRow();
			foreach (DataColumn column in sumRow.Table.Columns)
			{
				if (row.Table.Columns.Contains(column.ColumnName))
				{
					newRow[column.ColumnName] = row[column.ColumnName];
				}
			}
			newRow["sortno"] = sortNo;
			sumRow.Table.Rows.Add(newRow);
		}


		/// <summary>
		/// Evaluates each configured expression against the summed row. Null-like results become
		/// DBNull, results with a known number type are parsed as decimal and rounded to its
		/// digits, and anything else is stored as is.
		/// </summary>
		private void CalcSummaryExpression(DataRow sumRow)
		{
			foreach (string key in summaryExpression.Keys)
			{
				IHashObject column = summaryExpression.GetValue<HashObject>(key);
				string expStr = column.GetValue<string>("SummaryExpression");
				string type = column.GetValue<string>("TypeName");
				XWColumnExpression expression = new XWColumnExpression(expStr, XWColumnExpressionContextType.DataRow);
				object value = expression.Evaluate(sumRow);
				if (IsNullValue(value))
				{
					sumRow[key] = DBNull.Value;
				}
				else if (XWNumberConfig.NumberTypes.ContainsKey(type))
				{
					sumRow[key] = NumberUtils.Round(decimal.Parse(value.ToString()), XWNumberConfig.NumberTypes[type].Digits);
				}
				else
				{
					sumRow[key] = value;
				}
			}
		}


		/// <summary>
		/// 判断一个表达式对应的值是否为Null值。
		/// </summary>
		/// <param name="value">表达式值。</param>
		/// <returns>是否为null值。</returns>
		private bool IsNullValue(object value)
		{
			// Null, DBNull, empty text, and infinite or NaN doubles count as null.
			if (value == null || value == DBNull.Value)
			{
				return true;
			}
			if (string.IsNullOrEmpty(value.ToString()))
			{
				return true;
			}
			if (value is double)
			{
				double val = (double)value;
				return double.IsInfinity(val) || double.IsNaN(val);
			}
			return false;
		}

		/// <summary>
		/// 检查是否有小计行对应的基本信息分组字段。
		/// </summary>
		/// <param name="indexes">存放按基本信息分组的集合。</param>
		/// <param name="keyField">父基本信息主键值。</param>
		private void CheckIndexes(HashObject indexes, string keyField)
		{
			// Removes the first key that is a non-blank proper prefix of keyField, that is, an
			// ancestor's entry; returning right after Remove ends the enumeration.
			int currentKeyLength = keyField.Length;

			foreach (string keyValue in indexes.Keys)
			{
				//去掉汇总行
				int length = keyValue.Length;
				if (length < currentKeyLength && keyValue == keyField.Substring(0, length) && !string.IsNullOrEmpty(keyValue.Trim()))
				{
					indexes.Remove(keyValue);
					return;
				}
			}
		}

		/// <summary>
		/// 对传进的数据表进行分组。
		/// </summary>
		/// <param name="sourceTable">需要分组的数据表。</param>
		/// <returns>按照要求组好的数据表。</returns>
		private DataTable DoGroup(DataTable sourceTable)
		{
			//根据要求取到当前层的数据，返回值为首次分组数据。
			if (groupType == GroupType.Date)
			{
				// Date grouping does not use layers or the base-info join.
				return DoDateGroup(sourceTable);
			} 

			// A negative layer returns no table.
			if (baseInfoJoin.GroupLayer < 0)
			{
				return null;
			}
			HashObject groupTable;
			DataTable queryTable = FilterNeededLevel(sourceTable, baseInfoJoin.GroupLayer, out groupTable);
			DataTable destinationTable = queryTable.Clone();
			// queryTable serves only as the schema (source columns plus sortno) for the subtotal
			// rows.
			Group(sourceTable, destinationTable, groupTable);
			return destinationTable;
		}

		/// <summary>
		/// 根据当前的层级得到当前层的数据。
		/// </summary>
		/// <param name="sourceTable">需要分组数据所在的表。</param>
		/// <param name="currentLevel">当前层级树。</param>
		/// <param name="indexes">存放基本信息分组数据的集合。</param>
		/// <returns>得到的当前层的数据。</returns>
		private DataTable FilterNeededLevel(DataTable sourceTable, int currentLevel, out HashObject indexes)
		{
			// Target key length for the grouping layer: with root length 2 and growth 2, layer 2
			// gives 4, so a key "010305" folds into "0103".
			int length = (currentLevel - 1) * baseInfoJoin.LayerGrowthLength + baseInfoJoin.RootLayerIdLength;
			indexes = new HashObject();
			DataTable resultTable = sourceTable.Clone();
			resultTable.Columns.Add("sortno", typeof(int));

			//得到第一级分组数据。
			XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(baseInfoJoin.TypeName);
			foreach (DataRow row in sourceTable.Rows)
			{
				string dataField = baseInfoJoin.DataField;
				string dataKeyValue = "";
				string dataValue;

				dataKeyValue = dataValue = row[dataField].ToString();
				if (!string.IsNullOrEmpty(dataValue))
				{
					XWBaseInfoCache cahce = XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, baseInfoJoin.TypeName);
					if (baseInfoConfig.UseKeyId && !baseInfoJoin.IsCustomFieldGrouping)
					{
						// With key ids, the value is first mapped to its record's KeyField, then
						// truncated, then mapped back through KeyValueIndexs; the cache is
						// refreshed when the truncated key is missing.
						dataKeyValue = cahce.GetRecord(dataValue).GetValue<string>(baseInfoConfig.KeyField);
					}
					if (dataKeyValue.Length >= length && !baseInfoJoin.IsCustomFieldGrouping)
					{
						dataKeyValue = dataValue = dataKeyValue.Substring(0, length);
					}
					if (baseInfoConfig.UseKeyId && !baseInfoJoin.IsCustomFieldGrouping)
					{
						if (!cahce.KeyValueIndexs.ContainsKey(dataKeyValue))
						{
							cahce.Refresh();
						}
						dataValue = cahce.KeyValueIndexs.GetValue<string>(dataKeyValue);
					}
				}
				// The first row with a given truncated key creates its entry; later rows only add
				// to its RecordList.
				if (!indexes.ContainsKey(dataKeyValue))
				{
					HashObject obj = new HashObject();
					obj[dataField] = dataValue;
					obj["RecordList"] = new ArrayList();
					indexes.Add(dataKeyValue, obj);
				}
				IHashObject hashObj = indexes.GetValue<HashObject>(dataKeyValue);
				ArrayList list = hashObj.GetValue<ArrayList>("RecordList");
				list.Add(row);
				// Every row is copied, but DoGroup uses this table only for its schema.
				resultTable.Rows.Add(row.ItemArray);
			}

			return resultTable;
		}

		/// <summary>
		/// 时期分组。
		/// </summary>
		/// <param name="sourceTable">待分组的数据表。</param>
		/// <param name="groupHash">时间分组的配置。</param>
		/// <returns>分组后的数据表。</returns>
		private DataTable GroupByDate(DataTable sourceTable, IHashObject groupHash)
		{
			DataTable desTable = sourceTable.Clone();
			desTable.Columns.Add("sortno", typeof(int));
			// The group column is re-added as text so it can hold captions and formatted dates;
			// this moves it to the end of the schema.
			desTable.Columns.Remove(this.groupField);
			desTable.Columns.Add(this.groupField, typeof(string));
			int sortNo = 0;

			foreach (KeyValuePair<string, object> pair in groupHash)
			{
				ArrayList list = (ArrayList)pair.Value;
				// Buckets with no rows produce no subtotal.
				if (list.Count == 0)
				{
					continue;
				}
				sortNo++;
				DataRow sumRow = desTable.NewRow();
				foreach (IHashObject obj in list)
				{
					if (groupingState == GroupingState.Expand)
					{
						DateGroupExpand(desTable, sortNo, obj);
					}
					CalcNumberFieldTotal(sumRow, obj);
				}
				sortNo++;
				// The caption is the bucket key before its first underscore, which is the bucket
				// name, with a subtotal suffix in Expand mode.
				sumRow[this.groupField] = groupingState == GroupingState.Expand ? pair.Key.Split(new char[] { '_' })[0] + " 小计:" : pair.Key.Split(new char[] { '_' })[0];
				sumRow["sortno"] = sortNo;
				desTable.Rows.Add(sumRow);
			}
			return desTable;
		}

		/// <summary>
		/// 计算数值字段合计
		/// </summary>
		/// <param name="sumRow">当前数值合计行。</param>
		/// <param name="obj">当前记录的属性包。</param>
		private void CalcNumberFieldTotal(DataRow sumRow, IHashObject obj)
		{
			// Same summing rule as the DataRow version, but values come from a row copied into a
			// hash.
			foreach (string numField in this.numberFields)
			{
				double sumValue = 0;
				if (!string.IsNullOrEmpty(numField) && ((IDictionary<string, object>)obj).ContainsKey(numField) && sumRow.Table.Columns.Contains(numField))
				{
					object value = ((IDictionary<string, object>)obj)[numField];
					if (double.TryParse(sumRow[numField].ToString(), out sumValue) || sumRow[numField] == DBNull.Value)
					{
						CalcNumberField(sumRow, numField, sumValue, value);
					}
				}
			}
		}

		private void DateGroupExpand(DataTable desTable, int sortNo, IHashObject obj)
		{
			DataRow expandRow = desTable.NewRow();
			foreach (string key in obj.Keys)
			{
				if (groupField == key)
				{
					// The date column is formatted as yyyy-MM-dd, and an empty value stays empty.
					expandRow[key] = string.IsNullOrEmpty(obj.GetValue<string>(key)) ? "" : Convert.ToDateTime(obj[key]).ToString("yyyy-MM-dd");
				}
				else
				{
					expandRow[key] = obj[key];
				}
			}
			expandRow["sortno"] = sortNo;
			desTable.Rows.Add(expandRow);
		}

		/// <summary>
		/// 时期分组
		/// </summary>
		/// <param name="sourceTable">待分组的数据表。</param>
		/// <returns>分组后的数据表。</returns>
		private DataTable DoDateGroup(DataTable sourceTable)
		{
			// Bucket keys join name, startdate and enddate with underscores, so each configured
			// range gets its own list even when names repeat.
			IHashObject groupHash = new HashObject();
			foreach (IHashObject obj in this.dateList)
			{
				string dateStatus = obj["name"].ToString() + "_" + obj["startdate"] + "_" + obj["enddate"];
				groupHash.Add(dateStatus, new ArrayList());
			}
			foreach (DataRow row in sourceTable.Rows)
			{
				IHashObject hso = new HashObject();
				foreach (DataColumn col in sourceTable.Columns)
				{
					hso.Add(col.ColumnName, row[col.ColumnName]);
				}

				// Rows with an empty date go to a fixed extra bucket that is created on first use.
				if (string.IsNullOrEmpty(row[this.groupField].ToString()))
				{
					if (!groupHash.ContainsKey("其他"))
					{
						groupHash.Add("其他", new ArrayList());
					}
					ArrayList listOther = (ArrayList)groupHash["其他"];
					listOther.Add(hso);
					continue;
				}
				// A row is added to every range that covers its date, and to none when no range
				// does.
				ArrayList alDate = this.MatchDateList(Convert.ToDateTime(row[this.groupField]).Date);
				foreach (IHashObject obj in alDate)
				{
					string key = obj["name"].ToString() + "_" + obj["startdate"] + "_" + obj["enddate"];
					ArrayList lst = (ArrayList)groupHash[key];
					lst.Add(hso);
				}
			}
			DataTable table = this.GroupByDate(sourceTable, groupHash);
			return table;
		}

		/// <summary>
		/// Both ends are inclusive; only the row's date part is compared, while the parsed start
		/// and end keep any time they carry.
		/// </summary>
		private ArrayList MatchDateList(DateTime currentDate)
		{
			ArrayList result = new ArrayList();
			foreach (IHashObject obj in this.dateList)
			{
				DateTime dtStart = Convert.ToDateTime(obj["startdate"]);
				DateTime dtEnd = Convert.ToDateTime(obj["enddate"]);
				if (currentDate >= dtStart && currentDate <= dtEnd)
				{
					result.Add(obj);
				}
			}
			return result;
		}
		#region IPagerDataInternalSummary 成员

		/// <summary>
		/// Reports every expression column that allows summary, so those columns are totalled with
		/// the data fields.
		/// </summary>
		void IPagerDataInternalSummary.AddSummaryItems(SummaryItemCollection items)
		{
			foreach (XWColumnExpressionInfo expression in this.columnExpressions)
			{
				if (expression.AllowSummary)
				{
					items.Add(expression.DataField);
				}
			}
		}

		#endregion  
	}
}
