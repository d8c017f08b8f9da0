/*
 * Builds an in-memory, paged stock report table from the rows the base pager loads. After a load
 * marks it stale, the next page request runs GetDrpTable. That method checks the configured field
 * lists, optionally spreads rows into one column group per distributing value, collapses rows to
 * the display dimension with per-size quantity columns, adds computed expression columns, joins
 * base information and inserts subtotal rows. The result stays cached in resultTable until
 * AfterLoad or a SetState command sets needRefresh again. Field roles are registered through the
 * Add and Clear methods before loading, and while a build runs the isDistributingDone flag
 * switches the total, other, ignore and expression lists to their spread versions. The explicit
 * interface members serve grid settings, state commands, column captions, summary items and size
 * lists to the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Text;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace CarpaServer.DbPage
{
	/// <summary>
	/// 进销存分页报表数据源基类
	/// </summary>
	[Serializable]
	public abstract class DrpDbPagerDataSourceBase : DbPagerDataSourceBase, IPagerDataState, IPagerDataSourceGridConfig, IPagerDataCellMerge, IPagerDataInternalSummary, IPagerDataCalcSummaryRowFilter, IPagerDataAfterLoad, IMemoryPagerDataSource, IPagerDataColumnExpand, IPagerDataSourceGetSettings, IPagerDataSourceGetQueryState
	{
		/// <summary>
		/// Column whose value CheckFirstRowSizeList copies back onto the first row of a requested
		/// page.
		/// </summary>
		private const string STR_SizeInfoListField = "_sizeInfoList";
		/// <summary>
		/// Extra string column that GetNewTable adds to the collapsed table when IsExpand holds.
		/// </summary>
		private const string STR_GroupIDs = "_GroupIDs";
		/// <summary>
		/// Keys of each size entry built by GetSizeListbyPtypeid; GetOrderList and GetIndex read
		/// the ID key back to match and order sizes.
		/// </summary>
		private const string STR_IDField = "IDField";
		private const string STR_DisplayField = "DisplayField";
		// 7/11/2008 修正了一个BUG, 维度改变后，数据缓存没有清除过来，导致显示错误
		private const string STR_CacheList = "_CacheList";
		/// <summary>
		/// Column holding each expanded row's size IDs as a string; GetOrderString sorts on it when
		/// the chosen order field is an expanded quantity column.
		/// </summary>
		private const string STR_CacheOrderList = "_CacheOrderList";
		/// <summary>
		/// Marker that SetTotalRows writes into STR_TypeField for subtotal rows. GetDrpTable adds
		/// that column without a type, so the marker is stored as the string "1", which is what
		/// _GetSizeList compares against.
		/// </summary>
		private const int INT_TotalRowType = 1;
		private const string STR_TypeField = "_type";

		/// <summary>
		/// Number of dimension fields kept as row keys; the dimensions after it become expanded
		/// columns. Changing it through the property drops the cached dimKeyFields.
		/// </summary>
		private uint displayDimension;
		private bool isNeedRefresh;
		private bool showTotal;
		private string subtotalField;
		private string sourceTableID;
		private string defaultSubTotalField;
		/// <summary>
		/// Cache behind DimKeyFields, rebuilt on the next read whenever it has been set to null.
		/// </summary>
		private ReadOnlyCollection<string> dimKeyFields;

		// 维度字段
		private readonly IList<string> dimsionFields = new List<string>();

		// 辅助键字段
		private readonly IList<string> assistantKeyFields = new List<string>();

		/// <summary>
		/// Set by AfterLoad and by the UpdateMode and UpdateShowTotalMode commands. While it is
		/// true, GetQueryData rebuilds resultTable and then clears it.
		/// </summary>
		private bool needRefresh = false;
		private string distributingColumn;
		private string distributingField;
		private bool showDistributingTotal;
		private bool isDistributingPrice;
		/// <summary>
		/// Spread versions of the other, total and ignore lists, filled by SetDistributingFields
		/// and read through the properties only while isDistributingDone is true.
		/// </summary>
		private ReadOnlyCollection<string> distributingOtherFields;
		private ReadOnlyCollection<string> distributingTotalFields;
		private ReadOnlyCollection<string> distributingIgnoreFields;
		// 合计字段
		private readonly IList<String> totalFields = new List<String>();

		private IList<string> otherFields = new List<string>();

		/// <summary>
		/// Fields whose values are spread into one column per distributing value. GetIgnoreFields
		/// does not exclude them, so while the table is not spread they travel as ignore fields.
		/// </summary>
		private readonly List<String> childFields = new List<String>();
		private readonly IList<string> qtyFields = new List<string>();

		/// <summary>
		/// Recomputed on every build by GetIgnoreFields as the source columns that belong to no
		/// configured list.
		/// </summary>
		private IList<string> ignoreFields = new List<string>();
		/// <summary>
		/// Boolean columns that GetIntersectionFieldValue combines across the rows of a group.
		/// </summary>
		private IList<string> intersectionFields = new List<string>();

		/// <summary>
		/// True only from the moment GetDistributingTable spreads the table until the end of
		/// GetDrpTable. While it is set, TotalFields, OtherFields, IgnoreFields and
		/// ExpressionFields return the spread lists.
		/// </summary>
		private bool isDistributingDone;


		private readonly IDrpDbPagerSettings settings = new DrpDbPagerSettings();

		/// <summary>
		/// Lead the key list that GetExpandTable groups rows on, ahead of DimKeyFields and
		/// OtherFields.
		/// </summary>
		private IList<string> masterSortFields = new List<string>();
		private IList<DataOrder> tempOrders = new List<DataOrder>();
		/// <summary>
		/// Maps each quantity field added with an expand setting to that setting. Keys compare
		/// ignoring case under the current culture, so "Qty" and "qty" count as one field.
		/// </summary>
		private readonly IDictionary<string, string> qtyExpandDict = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);

		/// <summary>
		/// Expression columns keyed by result field name. The distributing dictionary is refilled
		/// by SetExpressionFields on each spread build.
		/// </summary>
		private readonly IDictionary<string, ExpressionField> expressionFields = new Dictionary<string, ExpressionField>();
		private readonly IDictionary<string, ExpressionField> distributingExpressionFields = new Dictionary<string, ExpressionField>();
		private readonly IList<XWBaseInfoJoin> baseInfoJoins = new List<XWBaseInfoJoin>();
		private readonly IList<XWColumnExpressionInfo> columnExpressions = new List<XWColumnExpressionInfo>();

		[NonSerialized]
		private readonly IList<String> numberFields = new List<String>();
		/// <summary>
		/// Number type name per field; DoGetValueForSummary uses it to pick rounding digits, and
		/// PagerHelper receives the same dictionary.
		/// </summary>
		private readonly IDictionary<String, Object> numberTypeNames = new Dictionary<String, Object>();

		/// <summary>
		/// Last built report table, returned by GetQueryData until needRefresh is set. It and the
		/// non-serialized members below are dropped on serialization; the table and the lazy
		/// helpers are rebuilt when next needed.
		/// </summary>
		[NonSerialized]
		private DataTable resultTable;
		private string distributingBaseTypeName;
		[NonSerialized]
		private ICollection<DistributingFieldGroup> distributingGroups;
		[NonSerialized]
		private XWBaseInfoCache distributingInfoCache;
		[NonSerialized]
		private XWBaseInfoConfig distributingBaseInfoConfig;
		[NonSerialized]
		private DrpBaseInfoCacheWorker cacheWorker;
		[NonSerialized]
		private XWPagerDataSourceHelper pagerHelper;
		#region 报表控制属性

		/// <summary>
		/// Sort taken from SetState commands. DoSetTotal applies it through GetOrderString while
		/// subtotals are shown, in place of the grid's own order.
		/// </summary>
		public String OrderField { get; private set; }
		public Boolean OrderAsc { get; private set; }

		/// <summary>
		/// 获取或设置分布字段。
		/// 提供了高级功能，与原来的分布不是一个概念。
		/// 如果在这里设置了分布字段，则在加载的时候，按照分布字段将报表数据分为不同列，每一列与原来一样，一种分布字段占用一组列。
		/// 列按照分布字段排列
		/// </summary>
		public string DistributingField
		{
			get { return distributingField; }
			set
			{
				if (distributingField == value) return;
				SetDistributingField(value);
			}
		}


		/// <summary>
		/// 是否有分布。
		/// </summary>
		public bool IsDistributing
		{
			// Any non-empty distributing field name turns spreading on for the next build.
			get { return !String.IsNullOrEmpty(distributingField); }
		}
		/// <summary>
		/// 获取或设置tempField在分布总计时是否显示，如果分页列是计量列，此属性将被忽略
		/// </summary>
		public Boolean ShowDistributingTotal
		{
			get { return showDistributingTotal; }
			set
			{
				if (showDistributingTotal == value) return;
				showDistributingTotal = value;
			}
		}


		/// <summary>
		/// 获取或设置tempField在分布总计时是否单价
		/// </summary>
		public Boolean IsDistributingPrice
		{
			get { return isDistributingPrice; }
			set
			{
				// Setting false is always allowed, but true requires a distributing field, so
				// DistributingField must be set before IsDistributingPrice.
				if (!(IsDistributing || !value))
				{
					throw new InvalidOperationException("不能在非分布情况下设置报表为价格分布，如果要设置价格分布，请先设置分页列。");
				}
				isDistributingPrice = value;
			}
		}

		public string DistributingColumn
		{
			get { return distributingColumn; }
			set
			{
				if (distributingColumn == value) return;
				distributingColumn = value;
			}
		}

		#endregion

		#region DrpDbMemoryPagerDataSource 成员


		public IDrpDbPagerSettings Settings
		{
			get { return settings; }
		}

		/// <summary>
		/// 获取分页维度
		/// </summary>
		public uint Dimension
		{
			// Read from Settings, not from the count of DimensionFields.
			get { return settings.Dimension; }
		}

		/// <summary>
		/// 获取或设置显示维度
		/// </summary>
		public uint DisplayDimension
		{
			get { return displayDimension; }
			private set
			{
				// The key list depends on the display dimension, so the cache is dropped only when
				// the value actually changes.
				if (displayDimension != value) dimKeyFields = null;
				displayDimension = value;
			}
		}

		private bool IsExpand
		{
			// For example, with Dimension 3 a DisplayDimension of 2 expands the third dimension
			// into columns, while 1 or 3 leave rows unexpanded.
			get { return DisplayDimension != 1 && DisplayDimension != Dimension; }
		}

		/// <summary>
		/// 获取或设置是否显示合计
		/// </summary>
		public bool ShowTotal
		{
			get { return showTotal; }
			private set
			{
				if (showTotal == value) return;
				showTotal = value;
			}
		}


		/// <summary>
		/// 获取或设置用于显示合计的字段名
		/// </summary>
		public string SubtotalField
		{
			get { return subtotalField; }
			private set
			{
				if (subtotalField == value) return;
				// An expanded quantity column cannot carry subtotal labels, so such a name falls
				// back to defaultSubTotalField. The equality check above compares the raw value,
				// so the stored name can differ from the one passed.
				subtotalField = ExpandFieldWorker.IsExpandField(value, qtyFields) ? defaultSubTotalField : value;
			}
		}

		/// <summary>
		/// 维度字段集合，从低到高排列
		/// </summary>
		public ReadOnlyCollection<string> DimensionFields
		{
			// Wraps the live list, so fields added later show through a collection returned
			// earlier.
			get { return new ReadOnlyCollection<string>(dimsionFields); }
		}


		/// <summary>
		/// 汇总字段
		/// </summary>
		public ReadOnlyCollection<string> TotalFields
		{
			get
			{
				// Outside a build this is the configured list; during a spread build it is the
				// list that includes the spread column names.
				return isDistributingDone ? distributingTotalFields : new ReadOnlyCollection<string>(totalFields);

			}
		}

		/// <summary>
		/// 明细字段集合
		/// </summary>
		public ReadOnlyCollection<string> ChildFields
		{
			// Returns a snapshot copy, so later AddChildField calls do not change a collection
			// already returned.
			get { return new ReadOnlyCollection<string>(new List<string>(childFields)); }
		}

		/// <summary>
		/// 辅助字段，只可以在上层分组时出现，特殊情况下存在
		/// </summary>	
		protected ReadOnlyCollection<string> OtherFields
		{
			get { return isDistributingDone ? distributingOtherFields : new ReadOnlyCollection<string>(otherFields); }
		}

		/// <summary>
		/// 忽略字段集合（加载数据时将被忽略的列，在动态分布时将被自动加入到最底层的分组）
		/// </summary>
		public ReadOnlyCollection<string> IgnoreFields
		{
			get
			{
				// While spread, child fields are taken out because their spread copies replace
				// them, and the spread names of ignored fields are appended.
				if (isDistributingDone)
				{
					List<string> result = new List<string>();
					result.AddRange(ignoreFields);
					foreach (string @field in childFields)
					{
						if (ignoreFields.Contains(@field)) result.Remove(@field);
					}

					result.AddRange(distributingIgnoreFields);
					return new ReadOnlyCollection<string>(result);
				}
				else return new ReadOnlyCollection<string>(ignoreFields);
			}
		}

		/// <summary>
		/// 数量字段
		/// </summary>
		public ReadOnlyCollection<string> QtyFields
		{
			get { return new ReadOnlyCollection<string>(qtyFields); }
		}

		/// <summary>
		/// Only quantity fields added with the two-argument AddQtyField appear here, in the
		/// dictionary's enumeration order.
		/// </summary>
		public ReadOnlyCollection<string> QtyExpandFields
		{
			get
			{
				IList<string> result = new List<string>();
				foreach (KeyValuePair<string, string> de in qtyExpandDict)
				{
					result.Add(de.Key);
				}
				return new ReadOnlyCollection<string>(result);
			}
		}

		/// <summary>
		/// Chooses the spread expression set during a spread build and the configured set
		/// otherwise.
		/// </summary>
		IDictionary<string, ExpressionField> ExpressionFields
		{
			get { return isDistributingDone ? distributingExpressionFields : expressionFields; }
		}

		/// <summary>
		/// 返回默认数量列，当数量列为空时将抛出异常
		/// </summary>
		public string DefaultQty
		{
			get
			{
				// Throws InvalidProgramException when no quantity field is registered.
				if (!(QtyFields.Count > 0))
				{
					throw new InvalidProgramException();
				}
				return QtyFields[0];
			}
		}

		/// <summary>
		/// 获取或设置是否需要重新加载
		/// </summary>
		public bool IsNeedRefresh
		{
			get { return isNeedRefresh; }
			private set
			{
				if (isNeedRefresh == value) return;
				isNeedRefresh = value;
			}
		}

		/// <summary>
		/// Built on first use from the join, number-field, column-expression and number-type
		/// collections, and kept until the object is serialized.
		/// </summary>
		protected XWPagerDataSourceHelper PagerHelper
		{
			get
			{
				if (pagerHelper == null)
				{
					pagerHelper = new XWPagerDataSourceHelper(baseInfoJoins, numberFields, columnExpressions, numberTypeNames);
				}
				return pagerHelper;
			}
		}

		internal DrpBaseInfoCacheWorker CacheWorker
		{
			get
			{
				if (cacheWorker == null)
				{
					// One base information type name per dimension field, in dimension order. The
					// worker is created once and kept, so dimension changes made afterwards do not
					// reach it.
					IList<string> typeNames = new List<string>();
					foreach (string dim in DimensionFields)
					{
						typeNames.Add(XWBaseInfoTools.GetBaseInfoTypeName(baseInfoJoins, dim));
					}
					cacheWorker = new DrpBaseInfoCacheWorker(typeNames, Settings);
					return CacheWorker;
				}
				return cacheWorker;
			}
		}


		/// <summary>
		/// 获取或设置分布基础信息类型
		/// 注意：分布样式将会根据这个属性自动变化。同时这个属性并不会自动检测当前维度值类型，因此请确认你选择的类型是当前维度支持的类型，否则报表会发生错误
		/// </summary>
		public string DistributingBaseTypeName
		{
			get
			{
				// An empty stored name reads back as null.
				return string.IsNullOrEmpty(distributingBaseTypeName) ? null : distributingBaseTypeName;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					distributingBaseTypeName = null;
				}
				else
				{
					// Names that XWSettings cannot find are stored as null, so GetExpandCaption
					// falls back to showing raw distributing values.
					if (XWSettings.FindBaseInfo(value) != null)
					{
						distributingBaseTypeName = value;
					}
					else
					{
						distributingBaseTypeName = null;
					}
				}
				// Invalidates the pager cache and drops the loaded caption config and cache so
				// they reload for the new type.
				RaiserChange();
			}
		}

		/// <summary>
		/// Loaded lazily for the current distributingBaseTypeName and cleared by RaiserChange.
		/// </summary>
		private XWBaseInfoCache DistributingInfoCache
		{
			get
			{
				if (distributingInfoCache == null)
				{
					distributingInfoCache = XWBaseInfoTools.GetBaseInfoCache(distributingBaseTypeName);
				}
				return distributingInfoCache;
			}
		}

		private XWBaseInfoConfig DistributingBaseInfoConfig
		{
			get
			{
				if (distributingBaseInfoConfig == null)
				{
					distributingBaseInfoConfig = XWBaseInfoTools.GetBaseInfoConfig(distributingBaseTypeName);
				}
				return distributingBaseInfoConfig;
			}
		}

		#endregion

		public DrpDbPagerDataSourceBase(string connectionString)
			: base(connectionString)
		{
			sourceTableID = Guid.NewGuid().ToString();
			// Matches what SetDefaultSubTotalField("ptypeid", "pusercode") would set.
			defaultSubTotalField = "ptypeid_pusercode";
		}

		protected virtual void SetDrpPageSettings(object queryParams)
		{
		}

		#region 设计时接口

		/// <summary>
		/// 是否需要排序
		/// </summary>
		public bool NeedSort
		{
			// False skips the presort in GetPretreatmentTable.
			get { return needSort; }
			set { needSort = value; }
		}
		private bool needSort = true;
		#endregion
		#region 二次开发接口
		/// <summary>
		/// Passed to DistributingWorker when the table is spread.
		/// </summary>
		public bool IgnoreNull
		{
			get { return ignoreNull; }
			set { ignoreNull = value; }
		}
		private bool ignoreNull = false;
		#region 数据源设置

		/// <summary>
		/// 设置报表字段信息。
		/// 注意，被清除的字段不清除其在分页、汇总、排序和矩阵行列字段中的设置信息。
		/// </summary>
		public void ClearFields()
		{
			// Dimension, assistant key and master sort fields are kept. ClearQtyFields runs first,
			// so ClearTotalFields finds no quantity fields to re-add and totals end up empty.
			ClearQtyFields();
			ClearTotalFields();
			ClearChildFields();
			ClearExpressionFields();
			ClearOtherFields();
			ClearIntersectionFields();
		}

		public void SetDefaultSubTotalField(String field)
		{
			// Both values are lowercased, and subtotalField is written directly, which skips the
			// expanded-field check in the SubtotalField setter.
			defaultSubTotalField = field.ToLower();
			this.subtotalField = field.ToLower();
		}

		public void SetDefaultSubTotalField(String strPreField, String field)
		{
			// For example, ("ptypeid", "pusercode") gives "ptypeid_pusercode"; a null or empty
			// prefix uses the field name alone.
			if (String.IsNullOrEmpty(strPreField))
			{
				SetDefaultSubTotalField(field);
			}
			else
			{
				SetDefaultSubTotalField(String.Format("{0}_{1}", strPreField, field));
			}
		}

		/// <summary>
		/// 添加一个明细字段
		/// </summary>
		/// <param name="field"></param>
		public void AddChildField(String field)
		{
			// Duplicates are rejected with a case-sensitive comparison.
			if (childFields.Contains(field))
			{
				throw new InvalidProgramException(String.Format("字段{0}已经存在。", field));
			}
			childFields.Add(field);
		}

		/// <summary>
		/// 清除所有明细字段
		/// 
		/// </summary>
		public void ClearChildFields()
		{
			childFields.Clear();
		}

		/// <summary>
		/// 向维度字段集合中添加一个字段。从低到高排列
		/// </summary>
		/// <param name="field"></param>
		public void AddDimensionField(String field)
		{
			// Fields go in lowest dimension first. DimensionFields[0] is the field whose base
			// record SetExpandData looks up.
			dimsionFields.Add(field);
		}

		/// <summary>
		/// 清除所有维度字段
		/// </summary>
		public void ClearDimensionField()
		{
			dimsionFields.Clear();
			dimKeyFields = null;
		}

		/// <summary>
		/// 向辅助字段集合中添加一个字段。辅助字段
		/// </summary>
		/// <remarks>
		/// 辅助字段的使用场景
		/// 1.排序，例如按业务员编码排序则添加字段psarea_pscode
		/// 通过父类函数OrderField实现；
		/// 2.分组，例如按业务员分组那么添加字段psarea_pscode
		/// 通过GROUP BY实现；
		/// 3.辅助字段存在与维度字典字段一一对应的关系
		/// 4.在本类中，指的是IDField
		/// </remarks>
		/// <param name="field"></param>
		public void AddAssistantKeyField(String field)
		{
			// Assistant fields are inserted right after the first dimension field, both in
			// DimKeyFields and in the key list used for spreading.
			assistantKeyFields.Add(field);
			dimKeyFields = null;
		}

		/// <summary>
		/// 清除所有辅助字段
		/// </summary>
		public void ClearAssistantKeyFields()
		{
			assistantKeyFields.Clear();
			dimKeyFields = null;
		}

		/// <summary>
		/// 添加数量字段
		/// </summary>
		/// <param name="field"></param>
		/// <param name="qtyExpand"></param>
		public void AddQtyField(string field, string qtyExpand)
		{
			// The dictionary is checked first, and the entry is added only after AddQtyField
			// succeeds, so a field rejected there leaves the dictionary unchanged.
			if (qtyExpandDict.ContainsKey(field))
			{
				throw new InvalidProgramException(string.Format("二次开发错误，数量列{0}已经存在。", field));
			}
			AddQtyField(field);
			qtyExpandDict.Add(field, qtyExpand);
		}

		/// <summary>
		/// 添加数量字段
		/// </summary>
		/// <param name="field"></param>
		public void AddQtyField(String field)
		{
			// Every quantity field also becomes a total field. A field already in totals is
			// rejected by CheckTotalFieldExist.
			CheckField(field);
			qtyFields.Add(field);
			AddTotalField(field);
		}

		/// <summary>
		/// 清除所有数量字段
		/// </summary>
		public void ClearQtyFields()
		{
			//移除所有的数量字段
			foreach (string qtyField in qtyFields)
			{
				// Removes quantity fields from totals so the pairing between the two lists stays
				// intact.
				totalFields.Remove(qtyField);
			}
			qtyFields.Clear();
			qtyExpandDict.Clear();
		}

		/// <summary>
		/// 添加合计字段
		/// </summary>
		/// <param name="field"></param>
		public void AddTotalField(String field)
		{
			CheckField(field);
			CheckTotalFieldExist(field);
			totalFields.Add(field);
		}

		/// <summary>
		/// 清除所有合计字段
		/// </summary>
		public void ClearTotalFields()
		{
			// Quantity fields are put back, keeping every quantity field a total field.
			totalFields.Clear();
			//保留数量字段为合计字段
			foreach (String qtyField in qtyFields)
			{
				totalFields.Add(qtyField);
			}
		}


		/// <summary>
		/// 添加其他字段
		/// </summary>
		/// <param name="field"></param>
		public void AddOtherField(String field)
		{
			CheckField(field);
			otherFields.Add(field);
		}

		/// <summary>
		/// 清除其他字段
		/// </summary>
		public void ClearOtherFields()
		{
			otherFields.Clear();
		}


		/// <summary>
		/// 添加表达式字段
		/// </summary>
		/// <param name="field"></param>
		/// <param name="expression"></param>
		public void AddExpressionField(string field, string expression)
		{
			// Both the name and the expression must be non-empty; DoAddExpressionField then checks
			// the expression's shape.
			if (String.IsNullOrEmpty(field))
			{
				throw new InvalidProgramException("表达式字段名不能为空。");
			}
			if (String.IsNullOrEmpty(expression))
			{
				throw new InvalidProgramException("表达式字段表达式不能为空。");
			}
			DoAddExpressionField(field, expression);
		}


		public void ClearExpressionFields()
		{
			// Outside a build this clears the configured expressions; during a spread build it
			// would clear the spread set.
			ExpressionFields.Clear();
		}

		/// <summary>
		/// 添加交叉字段。
		/// 交叉字段为逻辑类型，当具有交叉字段行的明细行具有全值的时候才可以为true，否则为false，默认为false
		/// 比如房间类型即为典型的交叉字段，房间具有某种类型的时候才可以显示。
		/// </summary>
		public void AddIntersectionField(string field)
		{
			CheckField(field);
			intersectionFields.Add(field);
		}

		/// <summary>
		/// 清除交叉字段
		/// </summary>
		public void ClearIntersectionFields()
		{
			intersectionFields.Clear();
		}

		/// <summary>
		/// 添加主排序字段。主排序字段不参与交叉计算，它可以自由排序
		/// 时间为主排序字段的常见情况，比如按日期统计“房间数量”，价格,“开房间数量”等等
		/// </summary>
		/// <param name="field"></param>
		public void AddMasterSortField(string field)
		{
			CheckField(field);
			masterSortFields.Add(field);
		}

		/// <summary>
		/// 清除主排序字段，保证其完全为空
		/// </summary>
		public void ClearMasterSortField()
		{
			masterSortFields.Clear();
		}

		/// <summary>
		/// 设置显示维度
		/// </summary>
		/// <param name="displayDimension"></param>
		public void SetDisplayDimendion(int displayDimension)
		{
			// The unchecked cast wraps negative values; for example, -1 becomes 4294967295.
			DisplayDimension = unchecked((uint)displayDimension);
		}
		#endregion

		#endregion		

		#region 第三层继承接口

		public override object GetItemList(int first, int count)
		{
			// 针对尺码功能，早期SQL语句已经实现用6到13列作为显示数据
			// 但是没有输出相应的基础资料数据
			// 因此在此处将尺码信息补充到当前页第一行
			DataTable dt = GetQueryData();
			// GetQueryData builds or reuses resultTable, so the size list is copied into the
			// cached table before base.GetItemList pages it.
			CheckFirstRowSizeList(dt, first);

			return base.GetItemList(first, count);
		}


		/// <summary>
		/// 获取数据视图
		/// </summary>
		/// <returns></returns>
		protected override DataTable GetQueryData()
		{
			// The base data is fetched first, but rebuilding happens only after a load or a state
			// command has set needRefresh, or before the first build.
			DataTable queryData = base.GetQueryData();
			if (needRefresh || resultTable == null)
			{
				resultTable = GetDrpTable(queryData);
				needRefresh = false;
			}
			return resultTable;
		}
		public override void SetQueryParams(IHashObject queryParams)
		{

			base.SetQueryParams(queryParams);
		}

		protected override decimal DoGetValueForSummary(string dataField, decimal value)
		{
			object numberTypeName;
			// A field with a known number type is rounded to that type's configured Digits. A
			// missing entry, a null name or an unknown type falls through to the base rounding.
			if (numberTypeNames.TryGetValue(dataField, out numberTypeName))
			{
				if (numberTypeName == null) return base.DoGetValueForSummary(dataField, value);
				string numberTypeNameString = numberTypeName.ToString();
				XWNumberTypeInfo info;
				if (XWNumberConfig.NumberTypes.TryGetValue(numberTypeNameString, out info))
				{
					return NumberUtils.Round(value, info.Digits);
				}
			}
			return base.DoGetValueForSummary(dataField, value);
		}

		/// <summary>
		/// 执行数据查询，返回数据表格
		/// </summary>
		/// <param name="dbHelper"></param>
		/// <returns></returns>
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			return new DataTable();
		}

		/// <summary>
		/// 设置排序字段
		/// </summary>
		/// <param name="orders"></param>
		public override void SetOrders(DataOrder[] orders)
		{
			// A new grid order drops the OrderField taken from SetState, so GetQueryViewSort and
			// GetOrderString stop using it.
			OrderField = null;
			if (!ShowTotal)
			{
				base.SetOrders(orders);
			}
			else base.SetOrders(orders);
		}

		/// <summary>
		/// 获取或设置排序字段
		/// </summary>
		/// <returns></returns>
		protected override string GetQueryViewSort()
		{
			if (string.IsNullOrEmpty(OrderField))
			{
				return base.GetQueryViewSort();
			}
			// With subtotals shown and an OrderField set, the view is not re-sorted, which keeps
			// the order DoSetTotal built, with each subtotal row after its run.
			if (ShowTotal) return string.Empty;
			return base.GetQueryViewSort();
		}

		#endregion

		#region 虚方法

		public override void InvalidateCache()
		{
			base.InvalidateCache();
		}

		protected virtual DataTable DoAfterLoad(DataTable table)
		{
			return table;
		}
		#endregion

		#region IMemoryPagerDataSource 成员

		bool IMemoryPagerDataSource.GetIsMemoryPager()
		{
			return true;
		}

		#endregion

		#region IPagerDataAfterLoad 成员

		DataTable IPagerDataAfterLoad.AfterLoad(DbHelper dbHelper, DataTable table)
		{
			// Marks the cached report table stale so the next GetQueryData rebuilds it from the
			// fresh rows, then lets subclasses post-process the table.
			needRefresh = true;
			return DoAfterLoad(table);
		}

		#endregion

		#region DrpPageDataTable

		private DataTable GetPretreatmentTable(DataTable table)
		{
			// Returns the table unsorted when sorting is off or there are no key fields. Otherwise
			// it sorts by the keys joined with commas; for example, [ptypeid, pusercode] gives
			// "ptypeid,pusercode" after the trailing comma is removed.
			if (!needSort || DimKeyFields == null || DimKeyFields.Count == 0) return table;
			StringBuilder builder = new StringBuilder();
			foreach (String dimKeyField in DimKeyFields)
			{
				builder.AppendFormat("{0},", dimKeyField);
			}
			builder.Remove(builder.Length - 1, 1);
			return DataTableWorker.GetSortTable(table, builder.ToString());

		}

		private DataTable GetExpressionTable(DataTable table)
		{
			// Each expression becomes a decimal DataColumn whose Expression makes ADO.NET compute
			// its value from the other columns of the same row. An existing column of that name is
			// reused.
			if (ExpressionFields.Count == 0)
			{
				return table;
			}
			foreach (KeyValuePair<string, ExpressionField> de in ExpressionFields)
			{
				if (!table.Columns.Contains(de.Value.Field))
				{
					table.Columns.Add(de.Value.Field, typeof(decimal));
				}
				table.Columns[de.Value.Field].Expression = de.Value.Expression;
			}
			return table;
		}

		private DataTable GetDistributingTable(DataTable table)
		{
			// Cleared first so the lists read below are the configured ones rather than spread
			// ones left from an earlier build.
			isDistributingDone = false;
			if (!IsDistributing)
			{
				// Only unspread tables get the key presort here.
				return GetPretreatmentTable(table);
			}
			List<string> keyFields = new List<string>(DimensionFields);
			// For example, dimensions [ptypeid, sizeid] with assistant [pusercode] give the keys
			// [ptypeid, pusercode, sizeid].
			keyFields.InsertRange(1, assistantKeyFields);
			if (IsDistributingPrice)
			{
				// With price spreading, other and total fields become part of the key, and no
				// totals are handed to the worker.
				keyFields.AddRange(OtherFields);
				keyFields.AddRange(TotalFields);
			}
			DistributingWorker worker = new DistributingWorker
			{
				Table = table,
				DistributingField = distributingField,
				KeyFields = keyFields,
				ChildFields = childFields,
				TotalFields = IsDistributingPrice ? null : TotalFields,
				ShowDistributingTotal = ShowDistributingTotal,
				IgnoreNull=ignoreNull
			};
			
			DataTable result = worker.DistributingTable;
			distributingGroups = worker.Groups;
			SetDistributingFields(worker);
			SetExpressionFields(worker);
			// Set last, so that GetExpandTable, GetExpressionTable and SetTotal see the spread
			// field lists for the rest of this build.
			isDistributingDone = true;
			return result;
		}

		private DataTable GetFilterTable(DataTable table)
		{
			// Clone copies the schema without rows; only rows with a value in the first dimension
			// field are copied across.
			DataTable result = table.Clone();
			for (int index = 0; index < table.Rows.Count; index++)
			{
				DataRow dr = table.Rows[index];
				string colName = DimensionFields[0];
				if (dr[colName] is DBNull || dr[colName] == null) continue;
				
				result.Rows.Add(dr.ItemArray);
			}
			return result;
		}

		private void SetDistributingFields(DistributingWorker worker)
		{
			// Spread totals start with every configured total and gain each group's mapped names.
			// Other fields that were mapped in some group are replaced by their mapped names, and
			// any never mapped are kept through temp.
			List<string> totals = new List<string>();
			totals.AddRange(totalFields);
			List<string> others = new List<string>();
			List<string> temp = new List<string>(OtherFields);
			List<string> ignor = new List<string>();
			foreach (DistributingFieldGroup g in worker.Groups)
			{
				foreach (KeyValuePair<string, string> de in g.Fields)
				{
					// The properties are read while isDistributingDone is still false, so these
					// are the configured lists.
					if (IgnoreCaseUtils.CollectionContain(TotalFields, de.Key))
					{
						totals.Add(de.Value);
						continue;
					}
					if (IgnoreCaseUtils.CollectionContain(OtherFields, de.Key))
					{
						temp.Remove(de.Key);
						others.Add(de.Value);
						continue;
					}
					if (IgnoreCaseUtils.CollectionContain(IgnoreFields, de.Key))
					{
						ignor.Add(de.Value);	
					}
				}
			}

			others.AddRange(temp);
			distributingTotalFields = new ReadOnlyCollection<string>(totals);
			distributingOtherFields = new ReadOnlyCollection<string>(others);
			distributingIgnoreFields = new ReadOnlyCollection<string>(ignor);
		}

		private void SetExpressionFields(DistributingWorker worker)
		{
			// Non-child expressions are copied as they are. Child expressions get one rewritten
			// copy per non-total group, keyed by that group's column name.
			this.distributingExpressionFields.Clear();
			if (expressionFields.Count == 0) return;
			foreach (KeyValuePair<string, ExpressionField> de in expressionFields)
			{
				if (!IgnoreCaseUtils.CollectionContain(ChildFields, de.Value.Field))
				{
					distributingExpressionFields.Add(de.Key, de.Value);
					continue;
				}
				foreach (DistributingFieldGroup g in worker.Groups)
				{
					if (g.IsTotalGroup) continue;

					ExpressionField field = de.Value.Create(g);
					distributingExpressionFields.Add(field.Field, field);
				}
			}
		}

		private IList<string> GetIgnoreFields(DataTable table)
		{
			// Collects every source column that no configured list names, compared ignoring case.
			// Child fields are not in the list, so they are included.
			List<string> fields = new List<string>();
			fields.AddRange(DimensionFields);
			fields.AddRange(assistantKeyFields);
			fields.AddRange(qtyFields);
			fields.AddRange(totalFields);
			fields.AddRange(otherFields);
			fields.AddRange(intersectionFields);
			if (IsDistributing)
			{
				fields.Add(distributingField);
			}
			
			IList<String> result = new List<String>();

			foreach (DataColumn col in table.Columns)
			{
				Boolean exists = false;
				foreach (String field in fields)
				{
					if (String.Compare(col.ColumnName, field, true) == 0)
					{
						exists = true;
						break;
					}
				}
				if (!exists)
				{
					result.Add(col.ColumnName);
				}
			}
			return result;

		}

		private DataTable GetDrpTable(DataTable table)
		{
			// Configuration is checked even for empty input, which then yields a column-less
			// table.
			DoCheckConfig();
			if (table == null || table.Columns.Count == 0 || table.Rows.Count == 0)
			{
				return new DataTable();
			}
			// Throws before any processing if a configured column is missing from the data.
			DoCheckTable(table);
			ignoreFields = GetIgnoreFields(table);
			// Spreading runs before collapsing so GetExpandTable works on the spread lists.
			// Expressions are applied after collapsing, so they are computed on summed values.
			table = GetDistributingTable(table);
			table = GetExpandTable(table);
			table = GetExpressionTable(table);
			table = JoinBase(table);
			// SetTotalRows writes the row type here. Added without a type, the column is
			// string-typed.
			table.Columns.Add(STR_TypeField);
			table = SetTotal(table);
			// Restores the configured lists for callers outside the build.
			isDistributingDone = false;
			return table;
		}
		#endregion

		#region IPagerDataState

		void IPagerDataState.SetState(object state)
		{
			IHashObject cmdObject = (IHashObject)state;
			String cmdState = cmdObject.GetValue<String>("Command");
			Object commandData = cmdObject.GetValue<object>("Data");
			// Unknown commands are ignored. UpdateMode and UpdateShowTotalMode force a rebuild
			// through needRefresh; the other commands only invalidate the base cache.
			switch (cmdState)
			{
				case "UpdateMode":
					DisplayDimension = Convert.ToUInt32(commandData);
					Orders = null;
					OrderField = null;
					needRefresh = true;
					break;
				case "UpdateShowTotalMode":
					ShowTotal = (Boolean)commandData;
					SubtotalField = cmdObject.GetValue<String>("Field");
					// The grid's first order is moved into OrderField and OrderAsc so DoSetTotal
					// sorts by it, and the grid order is cleared.
					if ((Orders != null)&&(Orders.Length > 0))
					{
						OrderField = Orders[0].DataField;
						OrderAsc = Orders[0].Ascending;
					}
					Orders = null;
					this.needRefresh = true;
					break;
				case "SetOrder":
					OrderField = cmdObject.GetValue<String>("Field");
					OrderAsc = Convert.ToBoolean(commandData);
					InvalidateCache();
					break;
				case "UpdateJoins":
					PagerHelper.UpdateJoins(commandData);
					InvalidateCache();
					break;
				case "UpdateExpressions":
					PagerHelper.UpdateExpressions(commandData);
					InvalidateCache();
					break;
			}
		}

		#endregion

		#region IPagerDataCellMerge 成员

		void IPagerDataCellMerge.AddCellMergeItems(CellMergeItemCollection items)
		{
		}

		#endregion

		#region IDrpMemoryPagerDataSourceInternalSummary 成员

		void IPagerDataInternalSummary.AddSummaryItems(SummaryItemCollection items)
		{
			// When spreading, this uses the spread totals from the last build; before any spread
			// build they are null and no items are added.
			ICollection<string> fields = totalFields;
			if (IsDistributing)
			{
				fields = distributingTotalFields;
			}
			if (fields == null) return;
			foreach (String dataField in fields) items.Add(dataField);
		}

		#endregion

		#region IDrpMemoryPagerDataSourceCalcSummaryRowFilter 成员

		bool IPagerDataCalcSummaryRowFilter.FilterRow(DataRow dr)
		{
			// With subtotals shown, returns false only for rows that SetTotalRows marked as
			// subtotal rows. Rows without a marker return true.
			if (!ShowTotal) return true;
			if ((dr[STR_TypeField] == null)||(dr[STR_TypeField] == DBNull.Value))
				return true;
			if (Convert.ToInt32(dr[STR_TypeField]) == INT_TotalRowType)
				return false;
			return true;
		}

		#endregion

		#region IDrpMemoryPagerDataSourceBase

		void IPagerDataSourceGridConfig.DoGridConfig(IHashObject gridInfo, GridConfigData gridConfig)
		{
			//设置维度和合计字段
			DisplayDimension = gridInfo.GetValue<uint>("DisplayDimension");
			ShowTotal = gridInfo.GetValue<bool>("ShowTotal");
			PagerHelper.SetGridConfig(gridInfo, gridConfig);
		}

		#endregion

		#region IPagerDataSourceGetSettings 成员

		object IPagerDataSourceGetSettings.GetSettings()
		{
			IHashObject result = new HashObject();
			// Exposes the dimension count, the dimension fields and the quantity expand map to the
			// grid.
			result["Dimension"] = Dimension;
			result["DimensionFields"] = DimensionFields;
			//增加选择列信息
			result["Expands"] = qtyExpandDict;
			return result;
		}
		private IDictionary<string, IList<string>> _GetSizeList()
		{
			IDictionary<string, IList<string>> result = new Dictionary<string, IList<string>>();
			// Skips subtotal rows (type "1") and maps each distinct ptypeid to its ordered size
			// names. Data without a ptypeid column gives an empty map.
			if (QueryData == null) return result;
			if (!(QueryData.Columns.Contains("ptypeid"))) return result;
			foreach (DataRow row in QueryData.Rows)
			{
				string strRowType = row[STR_TypeField] as string;
				if (!(String.IsNullOrEmpty(strRowType)))
				{
					if (strRowType.Equals("1"))
						continue;
				}
				string ptypeid = row["ptypeid"] as string;
				if (!(result.ContainsKey(ptypeid)))
					result.Add(ptypeid, _GetSizeListbyPtypeid(ptypeid));
			}
			return result;
		}
		private IList<string> _GetSizeListbyPtypeid(string ptypeid)
		{
			XWProfileCache profileCache = XWProfileCache.Current;
			XWBaseInfoCache baseInfoCache = null;
			XWBaseInfoCache baseInfoCache_sizelist;
			string type = "ptype";
			string type_sizelist = "pstype";
			// A missing ptype or pstype cache is invalidated and fetched once more before use.
			baseInfoCache = profileCache.GetBaseInfoCache(type);
			baseInfoCache_sizelist = profileCache.GetBaseInfoCache(type_sizelist);
			if ((baseInfoCache == null))
			{
				profileCache.InvalidateBaseInfoCache(type);
				baseInfoCache = profileCache.GetBaseInfoCache(type);
			}

			if ((baseInfoCache_sizelist == null))
			{
				profileCache.InvalidateBaseInfoCache(type_sizelist);
				baseInfoCache_sizelist = profileCache.GetBaseInfoCache(type_sizelist);
			}

			IHashObject ptypeObj = baseInfoCache.GetRecord(ptypeid);
			// sizeidlist is a comma-separated list of size codes; empty entries are dropped before
			// SortSizes orders them.
			string sizestr = ptypeObj.GetValue<string>("sizeidlist");
			string[] sizearray = sizestr.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			sizearray = SortSizes(sizearray);
			IList<string> result = new List<string>();
			foreach (string size in sizearray)
			{
				// Each code is left-padded to five characters; for example, "12" becomes "0000012"
				// and then "00012". Sizes with no record are skipped.
				string psid = string.Format("00000{0}", size);
				IHashObject psObj = baseInfoCache_sizelist.GetRecord(AppUtils.Right(psid, 5));
				if (psObj == null)
				{
					continue;
				}
				result.Add(psObj.GetValue<string>("psfullname", ""));
			}
			return result;
		}
		/// <summary>
		/// Same lookup as _GetSizeListbyPtypeid, but each size becomes a record holding the padded
		/// ID and the display name. This is the cache list that expansion matches row values
		/// against.
		/// </summary>
		private IList GetSizeListbyPtypeid(string ptypeid)
		{
			XWProfileCache profileCache = XWProfileCache.Current;
			XWBaseInfoCache baseInfoCache = null;
			XWBaseInfoCache baseInfoCache_sizelist;
			string type = "ptype";
			string type_sizelist = "pstype";
			baseInfoCache = profileCache.GetBaseInfoCache(type);
			baseInfoCache_sizelist = profileCache.GetBaseInfoCache(type_sizelist);
			if ((baseInfoCache == null))
			{
				profileCache.InvalidateBaseInfoCache(type);
				baseInfoCache = profileCache.GetBaseInfoCache(type);
			}

			if ((baseInfoCache_sizelist == null))
			{
				profileCache.InvalidateBaseInfoCache(type_sizelist);
				baseInfoCache_sizelist = profileCache.GetBaseInfoCache(type_sizelist);
			}

			IHashObject ptypeObj = baseInfoCache.GetRecord(ptypeid);
			string sizestr = ptypeObj.GetValue<string>("sizeidlist");
			string[] sizearray = sizestr.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			sizearray = SortSizes(sizearray);
			IList result = new ArrayList();
			foreach (string size in sizearray)
			{
				string psid = AppUtils.Right(string.Format("00000{0}", size), 5);
				IHashObject psObj = baseInfoCache_sizelist.GetRecord(psid);
				if (psObj == null)
				{
					continue;
				}
				IHashObject item = new HashObject();
				item.Add(STR_IDField, psid);
				item.Add(STR_DisplayField, psObj.GetValue<string>("psfullname", ""));
				result.Add(item);
			}
			return result;
		}

		private string[] SortSizes(string[] sizeArray)
		{
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				// Returns the input codes in the Size table's [Order] sequence. For example, input
				// "M,S" with table order S, M, L gives S, M. Codes absent from the table are
				// dropped. Each call runs one query.
				String sql = "SELECT sizeid FROM Size ORDER BY [Order]";
				IHashObjectList sizes = dbHelper.Select(sql);
				int nLength = sizeArray.Length;
				StringBuilder builder = new StringBuilder();
				foreach (IHashObject hashObj in sizes)
				{
					String sizeCode = hashObj.GetValue<String>("sizeid", "");
					if (!String.IsNullOrEmpty(sizeCode))
					{
						for (int i = 0; i < nLength; i++)
						{
							if (sizeCode.Equals(sizeArray[i].Trim()))
								builder.Append(sizeCode + ",");
						}
					}
				}
				return builder.ToString().Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			}
		}
		#endregion

		#region IPagerDataColumnExpand 成员

		void IPagerDataColumnExpand.ExpandColumn(ColumnExpandInfo info)
		{
			// Without a spread, or before any spread build, only the column name is set, and only
			// when one is configured.
			if (!IsDistributing || distributingGroups == null)
			{
				if (!String.IsNullOrEmpty(distributingColumn))
				{
					info.Name = distributingColumn;
				}
				return;
			}
			info.Name = distributingColumn;
			// Each group adds one caption, with total groups captioned "总计", followed by its
			// mapped data field names in group order.
			foreach (DistributingFieldGroup group in distributingGroups)
			{
				string caption = GetExpandCaption(group.Key);
				if (group.IsTotalGroup)
				{
					caption = "总计";
				}
				info.Captions.Add(caption);
				foreach (KeyValuePair<string, string> de in group.Fields)
				{
					info.DataFields.Add(de.Value);
				}
			}
		}

		#endregion

		#region IPagerDataSourceGetQueryState 成员

		object IPagerDataSourceGetQueryState.GetQueryState()
		{
			IHashObject result = new HashObject();
			result["Expands"] = qtyExpandDict;
			result["PtypeSizeList"] = _GetSizeList();
			return result;
		}

		#endregion

		private void RaiserChange()
		{
			InvalidateCache();
			distributingBaseInfoConfig = null;
			distributingInfoCache = null;
		}

		string GetExpandCaption(string distributingKeyValue)
		{
			// Without a base type the raw value is used. With one, a matching record supplies
			// DisplayField, the key "DistributingTotal" gets the type's display name plus "合计",
			// and other unmatched values stay raw.
			string caption = distributingKeyValue;
			if (String.IsNullOrEmpty(DistributingBaseTypeName))
			{
				caption = distributingKeyValue;
			}
			else
			{
				IHashObject rec = DistributingInfoCache.GetRecord(distributingKeyValue);
				if (rec == null)
				{
					if (distributingKeyValue == "DistributingTotal") caption = String.Format("{0}合计", DistributingBaseInfoConfig.DisplayName);
					else
					{
						caption = distributingKeyValue;
					}
				}
				else
				{
					caption = rec.GetValue<String>(DistributingBaseInfoConfig.DisplayField);
				}
			}
			return caption;
		}

		void DoAddExpressionField(string field, String expression)
		{
			// Only expressions with exactly one '*' are accepted. For example, "qty*price" passes,
			// while "a+b" and "a*b*c" throw.
			string[] arr = expression.Split(new[] { '*' });
			if (arr.Length != 2)
			{
				throw new InvalidOperationException("暂时不支持此表达式类型。");
			}
			ExpressionField ef = new ExpressionField(field, expression);
			// A field may not use itself as an operand, compared ignoring case. A duplicate field
			// name makes the dictionary Add throw.
			if (IgnoreCaseUtils.CollectionContain(ef.Fields, ef.Field))
			{
				throw new InvalidOperationException("表达式字段中不能包含当前表达式字段。");
			}
			expressionFields.Add(field, ef);

		}

		#region DrpDbMemoryPagerDataSource


		/// <summary>
		/// 检测当前展开列是否为第一层展开，若不是则赋值回去
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="index"></param>
		private void CheckFirstRowSizeList(DataTable dt, int index)
		{
			// For example, with first = 20, empty rows 18 to 20 and a list on row 17, row 20
			// receives row 17's list. If the walk reaches row 0, row 0's value is copied whatever
			// it holds.
			int originalIndex = index;
			if (!dt.Columns.Contains(STR_SizeInfoListField))
				return;
			// 筛选第一个展开列
			if (index <= 0)
				return;
			while (index > 0)
			{
				DataRow dr = dt.Rows[index];
				Object o = dr[STR_SizeInfoListField];
				if ((o == null) || (o == DBNull.Value))
					index--;
				else break;
			}
			dt.Rows[originalIndex][STR_SizeInfoListField] = dt.Rows[index][STR_SizeInfoListField];
		}
		private void SetDistributingField(string field)
		{
			distributingField = field;
		}

		/// <summary>
		/// 获取排序字段
		/// </summary>
		/// <returns></returns>
		private string GetOrderString()
		{

			if (string.IsNullOrEmpty(OrderField)) return String.Empty;

			String tempOrderField = OrderField;
			// Expanded quantity columns sort by the size-ID string instead. For example,
			// OrderField "qty" ascending gives "qty Asc", and descending gives "qty Desc".
			if (ExpandFieldWorker.IsExpandField(OrderField, QtyFields))
			{
				tempOrderField = STR_CacheOrderList;
			}
			return String.Format("{0} {1}", tempOrderField, OrderAsc ? "Asc" : "Desc");
		}

		#endregion
		#region 算法处理

		private void DoCheckConfig()
		{
			DoCheckExpressionFields();

		}

		private void DoCheckExpressionFields()
		{
			// The check runs only when spreading. If IgnoreCaseUtils.CollectionContain finds the
			// operands among the child fields but not the result field, the configuration is
			// rejected.
			if (!IsDistributing) return;
			//对与Child参与表达式字段的检测。
			foreach (KeyValuePair<string, ExpressionField> de in ExpressionFields)
			{
				if (IgnoreCaseUtils.CollectionContain(childFields, de.Value.Fields) && !IgnoreCaseUtils.CollectionContain(childFields, de.Value.Field))
				{
					throw new InvalidProgramException("当表达式的组成字段参与分布时，表达式字段必须也加入分布。");
				}
			}
		}

		private void DoCheckTable(DataTable table)
		{
			if (table == null) return;
			IList<string> fields = new List<string>();

			foreach (String field in DimensionFields)
			{
				fields.Add(field);
			}
			foreach (String field in assistantKeyFields)
			{
				fields.Add(field);
			}
			foreach (String field in qtyFields)
			{
				fields.Add(field);
			}
			// TotalFields is the configured list here, because isDistributingDone is false before
			// spreading.
			foreach (String field in TotalFields)
			{
				fields.Add(field);
			}
			// The distributing field and child fields are required only when spreading.
			if (IsDistributing)
			{
				fields.Add(distributingField);
				foreach (String field in childFields)
				{
					fields.Add(field);
				}
			}
			foreach (String field in fields)
			{
				if (!table.Columns.Contains(field))
				{
					throw new InvalidProgramException(String.Format("二次开发错误，数据源中不存在列名为{0}的列，请确认。", field));
				}
			}

		}

		/// <summary>
		/// 按维度展开数据源
		/// 采用DataTable的接口来处理。
		/// 汇总本身会降维。
		/// 将会首先按DimensionField从低到高排序，并按顺序加到MasterSortField的前面。
		/// 然后按MasterSortField进行组合排序，组合排序后按照
		/// 在汇总时会把最后一个参与排序的字段作为最主要的排序字段。
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		private DataTable GetExpandTable(DataTable table)
		{
			if (table == null || table.Columns.Count == 0)
			{
				return new DataTable();
			}
			// GetNewTable copies the schema for the key, total, other, ignore and intersection
			// fields.
			DataTable newTable = GetNewTable(table);//必须确保table包含DimKeyFields。

			int beginIndex = 0, endIndex = 0;
			List<string> relationFields = new List<string>();
			relationFields.AddRange(masterSortFields);
			relationFields.AddRange(DimKeyFields);
			relationFields.AddRange(OtherFields);	
			
			// Each range DataTableWorker.TryGetIndex returns on the combined key list is collapsed
			// into one output row, and the next search starts just past endIndex.
			while (DataTableWorker.TryGetIndex(table, relationFields, beginIndex, out beginIndex, out endIndex))
			{
				DataTable sub = DataTableWorker.GetSubTable(table, beginIndex, endIndex);
				DataRow dr = newTable.NewRow();
				SetDataRow(dr, sub);
				if (IsExpand)
				{
					SetExpandData(dr, sub);
				}
				newTable.Rows.Add(dr);
				beginIndex = endIndex + 1;
			}

			return newTable;
		}

		/// <summary>
		/// 设置维度展开列
		/// </summary>
		/// <param name="drNew"></param>
		/// <param name="dtSub"></param>
		private void SetExpandData(DataRow drNew, DataTable dtSub)
		{
			// Rows that are not expanded, a display dimension of 0, or no dimension fields leave
			// the row without size columns.
			if (DisplayDimension == 1 || DisplayDimension == Dimension || DisplayDimension == 0 || DimensionFields.Count <= 0)
			{
				// 当显示维度等于第一维度或者处于不处于扩展状态时直接返回；
				// 新增加显示维度为0，然后直接按最后一个维度分布的使用无展开
				return;
			}

			// 尺码增加
			IHashObject rec = CacheWorker.MainCache.GetRecord(drNew[DimensionFields[0]]);
			IList<System.Collections.IList> caches = new List<System.Collections.IList>();
			// The size list comes from the product record of the row's first dimension value.
			IList ptypesizeids = GetSizeListbyPtypeid(rec.GetValue<string>("ptypeid", ""));
			// The size list goes at the entry of the last dimension; entries for the dimensions
			// before it are left empty.
			for (int i = 0; i < Dimension - 2; i++) caches.Add(new ArrayList());
			caches.Add(ptypesizeids);
			SetRowCache(drNew, caches);
			SetRowOrder(drNew, caches);
			// Every expanded column starts at 0, so sizes without data still get a zero column.
			IDictionary<String, decimal> values = GetInitTotals(caches);
			foreach (DataRow dr in dtSub.Rows)
			{
				foreach (String qtyField in QtyExpandFields)
				{
					String field = GetFieldName(dr, caches, qtyField);

					decimal num = Convert.ToDecimal(dr[qtyField]);
					if (values.ContainsKey(field))
					{
						values[field] = values[field] + num;
					}
					else values[field] = num;
				}
			}
			foreach (KeyValuePair<string, decimal> de in values)
			{
				// Expanded columns are added to the shared table the first time any row needs
				// them. Rows created earlier are left with empty values in those columns.
				if (!drNew.Table.Columns.Contains(de.Key))
				{
					drNew.Table.Columns.Add(de.Key, typeof(decimal));
				}
				drNew[de.Key] = de.Value;
			}
		}

		private void SetRowCache(DataRow drNew, IList<IList> caches)
		{
			if (!drNew.Table.Columns.Contains(STR_CacheList))
			{
				// Object-typed, so the whole cache list stays with the row for GetRowTotalKeys to
				// read during subtotalling.
				drNew.Table.Columns.Add(STR_CacheList, typeof(object));
			}
			drNew[STR_CacheList] = caches;
		}

		private void SetRowOrder(DataRow drNew, IList<IList> caches)
		{
			if (!drNew.Table.Columns.Contains(STR_CacheOrderList))
			{
				drNew.Table.Columns.Add(STR_CacheOrderList, typeof(String));
			}
			drNew[STR_CacheOrderList] = GetOrderList(caches);
		}

		private String GetOrderList(IList<IList> caches)
		{
			if (caches == null || caches.Count == 0)
			{
				return String.Empty;
			}
			StringBuilder builder = new StringBuilder();
			// Uses caches[i - 1] for each dimension past the display dimension. For example,
			// DisplayDimension 2 and Dimension 3 read caches[1], producing "{id1,id2,}".
			for (int i = Convert.ToInt32(DisplayDimension); i < Dimension; i++)
			{
				builder.Append("{");
				IList cache = caches[i - 1];
				foreach (IHashObject rec in cache)
				{
					String bId = rec.GetValue<Object>(STR_IDField).ToString();
					builder.Append(string.Format("{0},", bId));
				}
				builder.Append("}");
			}
			return builder.ToString();
		}
		private Dictionary<String, decimal> GetInitTotals(IList<IList> caches)
		{
			Dictionary<String, decimal> result = new Dictionary<string, decimal>();
			foreach (String s in GetExpandFields(caches))
			{
				result[s] = new decimal(0);
			}
			return result;
		}

		private IList<string> GetExpandFields(IList<IList> caches)
		{
			IList<String> result = new List<string>();
			// Capacities come from GetExpandCounts; each expanded quantity field contributes the
			// keys of ExpandFieldWorker's ExpandObject.
			IList<int> capacities = GetExpandCounts(caches);
			foreach (String fieldName in QtyExpandFields)
			{
				ExpandFieldWorker worker = new ExpandFieldWorker(this, fieldName.ToLower(), capacities, caches);
				IHashObject hashObject = worker.ExpandObject;
				foreach (KeyValuePair<String, object> de in hashObject)
				{
					result.Add(de.Key);
				}
			}
			return result;
		}

		private IList<int> GetExpandCounts(IList<IList> caches)
		{
			IList<int> result = new List<int>();
			for (int i = Convert.ToInt32(DisplayDimension); i < Dimension; i++)
			{
				// The same indexing as GetOrderList: for display dimension 2, caches[1] gives the
				// size count.
				IList cache = caches[i - 1];
				result.Add(cache.Count);
			}
			return result;
		}

		private String GetFieldName(DataRow row, IList<IList> caches, String qtyField)
		{
			IList<int> indexs = new List<int>();
			// Collects, for each dimension after the display dimension, the position of the row's
			// value in that dimension's cache list, then asks ExpandFieldWorker for the column
			// name.
			for (uint dim = DisplayDimension + 1; dim <= Dimension; dim++)
			{
				string f = Convert.ToString(row[DimensionFields[Convert.ToInt32(dim) - 1]]);
				indexs.Add(GetIndex(caches, dim, f));
			}
			return ExpandFieldWorker.GetField(qtyField.ToLower(), indexs);
		}

		private int GetIndex(IList<IList> caches, uint dim, String id)
		{
			// Dimension dim maps to caches[dim - 2], so dimension 3 uses caches[1]. A value
			// missing from the list throws InvalidOperationException.
			IList cache = caches[Convert.ToInt32(dim) - 2];
			for (int i = 0; i < cache.Count; i++)
			{
				IHashObject rec = cache[i] as IHashObject;
				if (String.Compare(id, Convert.ToString(rec[STR_IDField])) == 0)
				{
					return i;
				}
			}
			throw new InvalidOperationException();
		}

		/// <summary>
		/// 获取新表格
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		private DataTable GetNewTable(DataTable table)
		{
			List<String> fields = new List<String>();
			fields.AddRange(DimKeyFields);
			fields.AddRange(TotalFields);
			fields.AddRange(OtherFields);
			fields.AddRange(IgnoreFields);
			fields.AddRange(intersectionFields);
			//这里确保绝对存在所有的字段。
			DataTable newTable = DataTableWorker.CloneTable(table, fields);
			if (IsExpand)
			{
				// Expanded quantity columns, STR_CacheList and STR_CacheOrderList are added later,
				// row by row, in SetExpandData.
				newTable.Columns.Add(STR_GroupIDs, typeof(String));

			}
			return newTable;
		}

		/// <summary>
		/// 设置表格行
		/// </summary>
		/// <param name="drTarget"></param>
		/// <param name="dtSub"></param>
		private void SetDataRow(DataRow drTarget, DataTable dtSub)
		{
			// DimKeyFields的值不用主动赋值，通过合计与分组代表主键的一组结果只有一行，因此直接赋dtSub.Rows[0]的值就可以
			foreach (String dimensionKeyField in DimKeyFields)
			{
				String field = dimensionKeyField;
				// All rows of a group share the key values, so the first row supplies them.
				drTarget[field] = dtSub.Rows[0][field];
			}

			// 合计字段需要主动计算
			foreach (String field in TotalFields)
			{
				// DataTable.Compute sums the column over the group's rows.
				drTarget[field] = dtSub.Compute(string.Format("SUM({0})", field), "");
			}

			// 其他字段与细节字段的值与分组的时候完全一样
			foreach (string otherField in OtherFields)
			{
				String field = otherField;
				// Other and ignore fields also take the first row's values.
				drTarget[field] = dtSub.Rows[0][field];
			}
			foreach (string ignoreField in IgnoreFields)
			{
				String field = ignoreField;
				drTarget[field] = dtSub.Rows[0][field];
			}
			// 交叉字段不需要对变更情况进行判断
			GetIntersectionFieldValue(drTarget, dtSub.Rows);
		}

		/// <summary>
		/// 获取参与排序的字段，包括aliasDimensionField(需要首先变更此机制)，aliasQtyField，aliasOtherField，aliasTtoalField
		/// </summary>
		/// <returns></returns>
		public ReadOnlyCollection<String> DimKeyFields
		{
			get
			{
				// Rebuilt after DisplayDimension changes, ClearDimensionField, or changes to the
				// assistant key fields.
				if (dimKeyFields != null) return dimKeyFields;

				IList<String> result = GetDimKeyFields();
				dimKeyFields = new ReadOnlyCollection<String>(result);
				return dimKeyFields;
			}
		}


		private IList<String> GetDimKeyFields()
		{
			IList<String> result = new List<String>();
			// ReSharper disable LoopCanBeConvertedToQuery
			for (int index = 0; index < DimensionFields.Count && index < Convert.ToInt32(DisplayDimension); index++)
			{
				result.Add(DimensionFields[index]);
			}
			// For example, dimensions [p, s, c], DisplayDimension 2 and assistant fields [x, y]
			// give [p, s], then [p, x, s], then [p, x, y, s].
			int moveIndex = 0;
			foreach (String field in assistantKeyFields)
			{
				moveIndex++;
				result.Insert(moveIndex, field);
			}
			// ReSharper restore LoopCanBeConvertedToQuery
			return result;
		}

		/// <summary>
		/// 将数据表连接 基础信息
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		private DataTable JoinBase(DataTable table)
		{
			// PagerHelper joins base information onto this table using the joins, expressions and
			// number types it was built with.
			PagerHelper.SourceTable = table;
			DataTable result = PagerHelper.JoinBaseInfo();
			return result;

		}

		/// <summary>
		/// 设置合计
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		private DataTable SetTotal(DataTable table)
		{
			if (!ShowTotal) return table;
			// An empty subtotal field falls back to the default, and the table must contain that
			// column or InvalidOperationException is thrown.
			if (String.IsNullOrEmpty(SubtotalField))
			{
				SubtotalField = defaultSubTotalField;
			}
			if (!table.Columns.Contains(SubtotalField))
			{
				throw new InvalidOperationException();
			}
			return DoSetTotal(table);

		}

		/// <summary>
		/// 分组合计算法
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		private DataTable DoSetTotal(DataTable table)
		{
			// An empty order string leaves the view unsorted. The loop reads a sorted copy of the
			// table.
			table.DefaultView.Sort = GetOrderString();
			DataTable result = table.Clone();
			DataRow dr = result.NewRow();
			IList<DataRow> rows = new List<DataRow>();
			Object oChangeFieldValue = null;
			foreach (DataRow row in table.DefaultView.ToTable().Rows)
			{
				Object o = row[SubtotalField];
				if (oChangeFieldValue == null)
				{
					oChangeFieldValue = o;

				}
				// A subtotal row closes each run of equal SubtotalField values. For example,
				// values A, A, B give A, A, subtotal, B, subtotal, while an order of A, B, A gives
				// three subtotals.
				if (!CheckValueSame(oChangeFieldValue, o))
				{
					SetTotalRows(dr, rows);
					result.Rows.Add(dr);
					dr = result.NewRow();
					oChangeFieldValue = o;
					rows.Clear();
				}
				result.ImportRow(row);
				rows.Add(row);

			}
			// The last run is closed only when the table had rows.
			if (table.Rows.Count != 0)
			{
				SetTotalRows(dr, rows);
				result.Rows.Add(dr);
				dr = result.NewRow();
			}
			return result;
		}

		private static bool CheckValueSame(Object obj, Object o)
		{
			// Values compare by their string form, so 1 and "1" match, and DBNull matches an empty
			// string.
			return (Convert.ToString(obj) == Convert.ToString(o));
		}

		/// <summary>
		/// 设置合计行
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="rows"></param>
		/// <returns></returns>
		private void SetTotalRows(DataRow dr, IList<DataRow> rows)
		{
			DataRow row = rows[0];
			// The first row decides which columns are summed. Expanded rows add their size columns
			// from that row's cache list to the totals.
			IList<String> fields = GetRowTotalKeys(row);
			IDictionary<String, decimal> values = new Dictionary<string, decimal>();
			foreach (string field1 in fields)
			{
				String field = field1;
				values[field] = 0;
			}
			foreach (DataRow statRow in rows)
			{
				foreach (String field in fields)
				{
					values[field] = values[field] + DataTableWorker.GetDecimalValue(statRow[field]);
				}

			}
			foreach (string field in fields)
			{
				dr[field] = values[field];
			}
			GetIntersectionFieldValue(dr, rows);
			// The "小计" label is written only when the subtotal column is string-typed.
			if (dr.Table.Columns[SubtotalField].DataType == typeof(string))
			{
				dr[SubtotalField] = "小计";
			}
			dr[STR_TypeField] = INT_TotalRowType;
		}

		private void GetIntersectionFieldValue(DataRow dr, IList<DataRow> rows)
		{
			foreach (String intersectionField in intersectionFields)
			{
				// Starts at true. A false value sets false and stops the scan, and a non-Boolean
				// value stops it too, so true, true gives true, true, false gives false, and true,
				// DBNull stays true.
				dr[intersectionField] = true;
				foreach (DataRow row in rows)
				{
					if (!(row[intersectionField] is Boolean))
					{
						break;
					}
					Boolean b = (Boolean)row[intersectionField];
					if (!b)
					{
						dr[intersectionField] = false;
						break;
					}
				}
			}
		}
		private void GetIntersectionFieldValue(DataRow dr, DataRowCollection rows)
		{
			// Copies the rows into a list so the list overload can be reused.
			IList<DataRow> newRows = new List<DataRow>();
			foreach (DataRow row in rows)
			{
				newRows.Add(row);
			}
			GetIntersectionFieldValue(dr, newRows);
		}
		/// <summary>
		/// 获取每行中需要总计的字段集合，一般的行中需要总计的字段是已经定义好的，但是如果是按尺码展开的行中需要总计的字段不是数量字段了
		/// 因此这里进行特殊处理。
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		private IList<string> GetRowTotalKeys(DataRow row)
		{
			IList<String> fields = new List<String>();
			if (IsExpand)
			{
				// STR_CacheList holds the list set by SetRowCache; with it, the expanded field
				// names are rebuilt for this row.
				IList<IList> caches = row[STR_CacheList] as IList<IList>;
				fields = new List<String>(GetExpandFields(caches));
			}
			foreach (String field in TotalFields)
			{
				fields.Add(field);
			}
			return fields;
		}




		#endregion

		#region 模块检测

		private static void CheckField(string field)
		{
			// Rejects null or empty field names with InvalidProgramException.
			if (string.IsNullOrEmpty(field))
			{
				throw new InvalidProgramException("字段不能为空。");
			}
		}

		private void CheckTotalFieldExist(string field)
		{
			// Rejects a field already present in totals, compared case-sensitively.
			if (totalFields.Contains(field))
				throw new InvalidProgramException(string.Format("{0}字段已经添加到TotalFields中，请不要重复添加！", field));
		}
		#endregion

		#region 内部类

		/// <summary>
		/// Parses an arithmetic expression into operand names by splitting on + - * / and trimming.
		/// For example, "qty * price" gives ["qty", "price"].
		/// </summary>
		[Serializable]
		struct ExpressionField
		{
			private readonly string field;
			private readonly string expression;
			private IList<string> fields;
			public ExpressionField(string field, string expression)
			{
				this.field = field;
				this.expression = expression;
				fields = new List<string>();
				foreach (String temp in expression.Split(new[] { '+', '-', '*', '/' }))
				{
					String item = temp.Trim();
					if (String.IsNullOrEmpty(item)) continue;
					fields.Add(item);
				}
			}

			public string Field
			{
				get { return @field; }
			}

			public string Expression
			{
				get { return expression; }
			}

			public IList<String> Fields
			{
				get { return fields; }
			}

			/// <summary>
			/// Renames the result field to the group's column for it, which throws if the group
			/// does not map that field, and rewrites operands through GetExpression.
			/// </summary>
			public ExpressionField Create(DistributingFieldGroup group)
			{
				ExpressionField newEF = new ExpressionField(group.Fields[Field], GetExpression(group));
				return newEF;
			}

			/// <summary>
			/// Each operand the group maps is replaced everywhere in the expression text by its
			/// spread column name; operands the group does not map stay as they are.
			/// </summary>
			private String GetExpression(DistributingFieldGroup group)
			{
				String result = Expression;
				foreach (String field1 in Fields)
				{
					String field = field1;
					if (!group.Fields.ContainsKey(field)) continue;
					result = result.Replace(field, group.Fields[field]);
				}
				return result;
			}
		}
		#endregion


	}
}
