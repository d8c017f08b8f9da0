/*
 * Shows bill rows as a tree of up to Dimension levels, where each level has its own ID field and
 * level 1 holds the main type ID. Only the top DisplayDimension levels appear as rows; quantities
 * from deeper levels go into indexed expand columns. In bill mode, flat saved rows are grouped
 * into a tree by DoGetTreeList. GetExpandList flattens that tree back to display rows, taking each
 * deeper ID's index from the per-type caches stored through ModifyCache. In pager mode, settings,
 * expand columns and per-row caches come from the Pager, and display or total changes go back as
 * RefreshState commands. Every tree pass runs through the recursive DoLayer walker.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Collections.ObjectModel;
using System.Reflection;
using CarpaClient.Controls;
using UInt32Converter = CarpaClient.Controls.UInt32Converter;

#endregion

namespace CarpaClient.Controls
{
	using Math = System.Math;

	/// <summary>
	/// 具有特殊表格线的单据表格，即进销存体系的表格特性实现
	/// </summary>
	public class DrpGrid : FzGrid
	{
		#region Delegate

		/// <summary>
		/// Callback run by DoLayer at one node of the tree; it reads the node, its parent, its
		/// children and the shared assist list from the args.
		/// </summary>
		private delegate void DoLayerAction(DoLayerArgs args);

		public delegate void DoPopMenuItemClick(object sender, EventArgs e);

		#endregion

		#region Enum

		/// <summary>
		/// Role of a registered field: Basic fields come from the show fields, Qty fields are
		/// summed and also treated as totals, Total and Other fields are copied, and Expand marks a
		/// quantity's expand column.
		/// </summary>
		private enum DrpFieldType
		{
			Basic,
			Qty,
			Total,
			Other,
			Expand
		}

		#endregion

		#region FieldColumn

		/// <summary>
		/// Mutable struct pairing a field or column name with its role and, for quantities, the
		/// name of the expand column. Copies are independent, so changing IsExpand on an item read
		/// from a list changes nothing until that copy is stored back.
		/// </summary>
		private struct FieldColumn
		{
			private readonly DrpGrid drpGrid;
			private readonly string nameOrField;
			private readonly string expandColumnName;
			private readonly DrpFieldType fieldType;
			/// <summary>
			/// Whether the quantity is spread into its expand column; only this member can change
			/// after construction.
			/// </summary>
			private bool isExpand;

			public FieldColumn(DrpGrid grid, string nameOrField, DrpFieldType type) : this(grid, nameOrField, string.Empty, type)
			{
			}

			public FieldColumn(DrpGrid grid, string nameOrField, string expandColumnName, DrpFieldType type)
				: this(grid, nameOrField, expandColumnName, false, type)
			{
			}

			public FieldColumn(DrpGrid grid, string nameOrField, string expandColumnName, bool isExpand,
				DrpFieldType type)
			{
				this.drpGrid = grid;
				this.nameOrField = nameOrField;
				this.expandColumnName = expandColumnName;
				this.fieldType = type;
				this.isExpand = isExpand;
			}

			private DrpGrid DrpGrid
			{
				get { return drpGrid; }
			}

			public string NameOrField
			{
				get { return nameOrField; }
			}

			public bool IsExpand
			{
				get { return isExpand; }
				set { isExpand = value; }
			}

			public string ExpandColumnName
			{
				get { return expandColumnName; }
			}

			public DrpFieldType FieldType
			{
				get { return fieldType; }
			}

			/// <summary>
			/// Looks the column up by name on every call; a default-constructed value has no grid
			/// and throws InvalidOperationException.
			/// </summary>
			public Column Column
			{
				get
				{
					if (DrpGrid == null)
					{
						throw new InvalidOperationException();
					}
					return DrpGrid.Columns[NameOrField];
				}
			}

			public Column ExpandColumn
			{
				get
				{
					if (DrpGrid == null)
					{
						throw new InvalidOperationException();
					}
					return DrpGrid.Columns[expandColumnName];
				}
			}
		}

		#endregion

		#region DoLayerArgs

		/// <summary>
		/// Arguments for one DoLayer visit. The tree and assist members are fixed for the whole
		/// walk, the four actions are copied to every child, and HoUp, HoNow and Childs are set
		/// separately for each visited node.
		/// </summary>
		private class DoLayerArgs
		{
			#region Fields

			private readonly IHashObject hoTop;

			private readonly uint currentDimension;
			private readonly uint finishDimension;

			private readonly IList assistList;

			private readonly IHashObject assistObject;

			#endregion

			#region Layer actions

			/// <summary>
			/// Run in the order BeforeNow, BeforeChilds, (children), AfterChilds, AfterNow; a node
			/// that is a leaf or at FinishDimension gets only BeforeNow and AfterNow.
			/// </summary>
			private DoLayerAction beforeNowAction;
			private DoLayerAction beforeChildsAction;
			private DoLayerAction afterChildsAction;
			private DoLayerAction afterNowAction;

			#endregion

			#region Local Arguments

			/// <summary>
			/// Per-node values; they are never copied by the cloning constructors, so callers must
			/// set HoNow before DoLayer or the walk returns at once.
			/// </summary>
			private IHashObject hoUp;
			private IHashObject hoNow;
			private IList childs;

			#endregion

			#region Constructors

			public DoLayerArgs(DoLayerArgs args) : this(args, true)
			{
			}

			/// <summary>
			/// With cloneAll false the four actions stay null and only the tree and assist members
			/// are carried over.
			/// </summary>
			public DoLayerArgs(DoLayerArgs args, bool cloneAll)
				: this(args.HoTop, args.CurrentDimension, args.FinishDimension, args.AssistList, args.AssistObject, args.BeforeNowAction, args.BeforeChildsAction, args.AfterChildsAction, args.AfterNowAction, cloneAll)
			{
			}

			public DoLayerArgs(IHashObject hoTop, uint currentDimension, uint finishDimension, IList assistList,
				IHashObject assistObject) : this(hoTop, currentDimension, finishDimension, assistList, assistObject, null, null, null, null, true)
			{
			}

			public DoLayerArgs(IHashObject hoTop, uint currentDimension, uint finishDimension, IList assistList,
				IHashObject assistObject, DoLayerAction beforeNow, DoLayerAction beforeChilds, DoLayerAction afterChilds,
				DoLayerAction afterNow)
				: this(hoTop, currentDimension, finishDimension, assistList, assistObject, beforeNow, beforeChilds, afterChilds, afterNow, true)
			{
			}

			private DoLayerArgs(IHashObject hoTop, uint currentDimension, uint finishDimension, IList assistList,
				IHashObject assistObject, DoLayerAction beforeNow, DoLayerAction beforeChilds, DoLayerAction afterChilds,
				DoLayerAction afterNow, bool setAll)
			{
				this.hoTop = hoTop;
				this.currentDimension = currentDimension;
				this.finishDimension = finishDimension;
				this.assistList = assistList;
				this.assistObject = assistObject;
				// The empty branch leaves all four action fields null.
				if (!setAll)
				{
				}
				else
				{
					beforeNowAction = beforeNow;
					beforeChildsAction = beforeChilds;
					afterChildsAction = afterChilds;
					afterNowAction = afterNow;
				}
			}

			#endregion

			#region Tree Arguments

			public IHashObject HoTop
			{
				get { return hoTop; }
			}

			public uint CurrentDimension
			{
				get { return currentDimension; }
			}

			public uint FinishDimension
			{
				get { return finishDimension; }
			}

			#endregion

			#region Layer actions

			public DoLayerAction BeforeNowAction
			{
				get { return beforeNowAction; }
				set { beforeNowAction = value; }
			}

			public DoLayerAction BeforeChildsAction
			{
				get { return beforeChildsAction; }
				set { beforeChildsAction = value; }
			}

			public DoLayerAction AfterChildsAction
			{
				get { return afterChildsAction; }
				set { afterChildsAction = value; }
			}

			public DoLayerAction AfterNowAction
			{
				get { return afterNowAction; }
				set { afterNowAction = value; }
			}

			#endregion

			#region Assist arguments

			public IList AssistList
			{
				get { return assistList; }
			}

			public IHashObject AssistObject
			{
				get { return assistObject; }
			}

			#endregion

			#region Local arguments

			public IHashObject HoUp
			{
				get { return hoUp; }
				set { hoUp = value; }
			}

			public IHashObject HoNow
			{
				get { return hoNow; }
				set { hoNow = value; }
			}

			public IList Childs
			{
				get { return childs; }
				set { childs = value; }
			}

			#endregion

			/// <summary>
			/// Copies the tree, assist and action members but leaves HoUp, HoNow and Childs unset.
			/// </summary>
			public DoLayerArgs Clone()
			{
				return new DoLayerArgs(this);
			}
		}

		#endregion

		#region DbPagerSetting

		/// <summary>
		/// Pager-mode copy of the dimension count, the lower-cased dimension fields and the expand
		/// map (quantity field to expand column name), rebuilt from Pager data by GetDbPagerSeting.
		/// </summary>
		private class DbPagerSetting
		{
			private uint dimension;
			private IList<string> dimensionFields;
			private Dictionary<string, string> expands;
			private Dictionary<string, string> oldExpands;

			public uint Dimension
			{
				get { return dimension; }
				internal set { dimension = value; }
			}

			public IList<string> DimensionFields
			{
				get { return dimensionFields; }
				internal set { dimensionFields = value; }
			}

			public Dictionary<string, string> Expands
			{
				get { return expands; }
				set { expands = value; }
			}

			public Dictionary<string, string> OldExpands
			{
				get { return oldExpands; }
				set { oldExpands = value; }
			}
		}

		#endregion

		#region Fields

		//实现过程中使用
		private const string STR_DetailListField = "_detailQty";
		/// <summary>
		/// Key that holds a display row's sequence number, copied down to every descendant so that
		/// a detail row can be traced back to its row.
		/// </summary>
		private const string STR_RowNOField = "__RowNO";
		/// <summary>
		/// Key of a pager row's per-dimension cache data, read by GetMaxCount, GetPagerExpand and
		/// GetReportSizeNameList.
		/// </summary>
		private const string STR_CacheList = "_CacheList";
		private const string STR_CacheOrderList = "_CacheOrderList";
        private const string STR_CacheDisplayList = "_CacheDisplayList";
        private const string STR_OFFSET = "Offset";

		private const string STR_IDField = "IDField";
		private const string STR_DisplayField = "DisplayField";
		private const string STR_SizeGroupIDField = "goodsid_sku2group";
		private const string STR_Sku2GroupField = "sku2group";

		/// <summary>
		/// Key of the row type; rows whose value equals INT_TotalRowType are treated as subtotal
		/// rows and skipped when expanding or collecting size names.
		/// </summary>
		private const string STR_TypeField = "_type";
	    private DressGridCacheWorker cacheWorker;
		private const int INT_TotalRowType = 1;
		private const int INT_SizeRowType = 2;
		private EventHandler<CalcEventArgs> calc;
		/// <summary>
		/// Per main type ID, a list of cache lists for dimensions 2 through Dimension, so the list
		/// for dimension d is at position d - 2. ModifyCache enforces a count of Dimension - 1.
		/// </summary>
		readonly IDictionary<string, IList<IList>> caches = new Dictionary<string, IList<IList>>();

		/// <summary>
		/// Every registered field: Qty, Total and Other from the AddXxx calls, plus the Basic show
		/// fields added in DoConfigColumns; InitializeFieldsList splits it into the read-only field
		/// lists.
		/// </summary>
		private readonly IList<FieldColumn> fieldColumns = new List<FieldColumn>();
		/// <summary>
		/// Quantity fields that own an expand column; DoExpand walks this list in bill mode.
		/// </summary>
		private readonly IList<FieldColumn> qtyExpandColumns = new List<FieldColumn>();
		private IDrpGridSetting drpGridSetting;
		private DbPagerSetting pagerSetting;
		/// <summary>
		/// Number of top levels shown as rows; levels below it are spread into expand columns. Zero
		/// until set.
		/// </summary>
		private uint displayDimension = 0;
		private IList<string> assistantKeyFields = new List<string>();

		private IList<IList<string>> showFields;

		private ReadOnlyCollection<string> baseFields;

		private ReadOnlyCollection<string> qtyFields;

		private ReadOnlyCollection<string> ignoreFields;

		private ReadOnlyCollection<string> totalFields;

		private ReadOnlyCollection<string> otherFields;

		private bool showTotal;

		/// <summary>
		/// True only while InternalDataSource assigns DataSource, so DoConvertDataSource can tell a
		/// reload of lastList apart from data supplied from outside.
		/// </summary>
		private bool isUsingInternalSouce;

		/// <summary>
		/// Set by every grid Change and cleared by DoSaveData, which rebuilds the tree only when
		/// this is true.
		/// </summary>
		private bool isModified;

		private bool isRowNOUpdated = false;

		/// <summary>
		/// Display dimension in effect before the latest DisplayDimension change.
		/// </summary>
		private uint lastExpandDimension;
		/// <summary>
		/// In bill mode the last tree-shaped data, either as supplied or as rebuilt by DoSaveData;
		/// in pager mode the raw page rows.
		/// </summary>
		private IList lastList;

		#region 布局新增

		private bool isLoding = false;
		private int gridIndex = 1;
		private bool isPagerExpanded = false;

		/// <summary>
		/// When true, DoExpand fills expand headers with merged size names for all rows instead of
		/// expanding per selected row; the menu item from DrpGrid_PopopMenuLoading toggles it.
		/// </summary>
		private bool showExpandHeader = false;
        private string defaultSubTotalField = "ptypeid_pusercode";
		private string subTotalField;
        private Dictionary<string ,string> oldExpands;

		#endregion

        private bool isShowTotalRefrshed = false;
		private IList<Control> controlList = new List<Control>();

		public int GridIndex
		{
			get { return gridIndex; }
			set { gridIndex = value; }
		}

		/// <summary>
		/// Visibility per column name or data field, lower-cased, applied by SetColumnVisible()
		/// after a config reset in pager mode.
		/// </summary>
		private IDictionary<string, bool> columnVisible = new Dictionary<string, bool>();

		private bool needDisplayChange = true;

		/// <summary>
		/// Data fields of base info columns to keep visible, stored lower-cased and trimmed by
		/// AddVisibleColumn.
		/// </summary>
		private IList<string> visibleBaseInfoColumns = new List<string>();
		/// <summary>
		/// Distributing data fields to keep visible; SetColumnsVisible matches them as given,
		/// without lower-casing.
		/// </summary>
		private IList<string> visibleDistributingColumns = new List<string>();
        private bool needSizeExchange = true;

		private bool needTotal = false;

		private IDictionary<string, string> _ExpandColumns;

		#endregion

		#region Constructors

		/// <summary>
		/// 构造函数
		/// </summary>
		public DrpGrid()
		{
            // The XiWa, grouping and distributing features are switched on, and filtering and
            // freezing are switched off, before any configuration takes place.
            cacheWorker = new DressGridCacheWorker();
            // 基本支持特性
            AllowXiWa = true;
			AllowGrouping = true;
			AllowDistributing = true;

			// XiWa支持特性
			AllowCollapse = true;
			AllowSort = true;
			AllowReorder = true;
			AllowDrop = true;
			AllowResetConfig = true;

			//gms2.0实现
			AllowAddColumn = true;
			AllowHideColumn = true;
			AllowConfig = false;
			AllowExport = true;

			//本系统不允许的功能
			AllowBaseInfoFilter = false;
			AllowFrozen = false;

            showExpandHeader = false;
            needDisplayChange = true;
            needSizeExchange = false;
            needTotal = false;

			// 本类成员的设置
			Change += DrpGrid_Change;
			SelectionChanged += DrpGrid_SelectionChanged;
			CellBeginEdit += DrpGrid_CellBeginEdit;

			AfterDataBind += DrpGrid_AfterDataBind;
			PopopMenuLoading += DrpGrid_PopopMenuLoading;
			PopopMenuLoaded += DrpGrid_PopopMenuLoaded;
		}

        public bool NeedSizeExchange
        {
            get { return needSizeExchange; }
            set { needSizeExchange = value; }
        }

		public bool ShowExpandHeader
		{
			get { return showExpandHeader; }
			set
			{
				showExpandHeader = value;
			}
		}
        /// <summary>
        /// 单据表格配置信息
        /// </summary>
        public IDrpGridSetting DrpGridSetting
        {
            // Must be assigned before first use; reading it unset throws.
            get
            {
                if (drpGridSetting == null)
                {
                    throw new InvalidOperationException();
                }
                return drpGridSetting;
            }
            set
            {
                // Allowed only before initialization, because DoConfigColumns builds the field
                // lists and show fields from it; the value is validated and may be padded by
                // CheckDrpGridSetting.
                if (IsInitialized)
                {
                    throw new InvalidProgramException("表格初始化之后，不能再设置该项。");
                }
                if (value == null)
                {
                    throw new InvalidProgramException("DrpGridSetting的值不能为null");
                }
                CheckDrpGridSetting(value);
                drpGridSetting = value;
            }
        }

        /// <summary>
        /// 查询数据的配置信息
        /// </summary>
        private DbPagerSetting PagerSetting
        {
            get { return pagerSetting; }
            set
            {
                if (value == null)
                {
                    throw new InvalidProgramException("PagerSetting的值不能为null");
                }
                pagerSetting = value;
            }
        }

		/// <summary>
		/// Pager mode reads the count from Pager data, bill mode from DrpGridSetting, so in pager
		/// mode it is valid only after Initialize has set PagerSetting.
		/// </summary>
		public uint Dimension
		{
			get
			{
				if (HasPager)
				{
					return PagerSetting.Dimension;
				}
				else
					return DrpGridSetting.Dimension;
			}
		}

        protected IList<string> DimensionFields
		{
			get
			{
				if (HasPager)
				{
					return PagerSetting.DimensionFields;
				}
				else
					return DrpGridSetting.DimensionFields;
			}
		}

		public ReadOnlyCollection<string> AssistantKeyFields
		{
			get { return new ReadOnlyCollection<string>(assistantKeyFields); }
		}

		/// <summary>
		/// In pager mode every level is named by the same display field key, one entry per
		/// dimension.
		/// </summary>
		public IList<string> DimensionNames
		{
			get
			{
				if (!HasPager)
				{
					return DrpGridSetting.DimensionNames;
				}
				else
				{
					IList<string> list = new List<string>();
					for (var i = 0; i < Dimension; ++i)
					{
						list.Add(STR_DisplayField);
					}
					return list;
				}
			}
		}

		[TypeConverter(typeof(UInt32Converter))]
		public uint DisplayDimension
		{
			get { return displayDimension; }
			// Before initialization only the value is stored. In pager mode the change is sent to
			// the Pager. In bill mode SaveData runs first so edits reach lastList, and the
			// columns, rows and expansions are then rebuilt from that list. Setting the current
			// value returns early.
			set
			{
                SetControlsEnable(false);
				if (displayDimension == value)
				{
                    return;
				}

				// Remembered before the change so the bill branch can skip rebuilding when nothing
				// changed.
				lastExpandDimension = displayDimension;
				if (!IsInitialized)
				{
					displayDimension = value;
				}
                else if (HasPager)
				{
					displayDimension = value;
					SetPagerDisplayDimension(value);
				}
                else
                {
                    // Must run before displayDimension changes, because DoSaveData rebuilds the
                    // tree using the old display dimension.
                    SaveData();
                    displayDimension = value;
					isRowNOUpdated = false;
					if (lastExpandDimension == displayDimension) return;
                    RefreshExpandDimension();
                    SetControlsEnable(true);
                }
			}
		}

        /// <summary>
        /// Null entries are skipped; each remaining control is switched as a whole.
        /// </summary>
        public void SetControlsEnable(bool isEnable)
        {
            foreach (IControl control in controlList)
            {
                if (control == null)
                {
                    continue;
                }
                control.IsEnabled = isEnable;
            }
        }

		public uint DisplayDimensionValue { get; set; }

		/// <summary>
		/// Only pager mode supports totals; in bill mode setting it throws.
		/// </summary>
		public bool ShowTotal
		{
			get { return showTotal; }
			set
			{
				if (!HasPager)
				{
					throw new InvalidOperationException();
				}
				SetPagerTotal(value);
			}
		}

		public ReadOnlyCollection<string> BaseFields
		{
			get { return baseFields; }
		}

		public ReadOnlyCollection<string> QtyFields
		{
			get { return qtyFields; }
		}

		public ReadOnlyCollection<string> IgnoreFields
		{
			get { return ignoreFields; }
		}

		public ReadOnlyCollection<string> TotalFields
		{
			get { return totalFields; }
		}

		public ReadOnlyCollection<string> OtherFields
		{
			get { return otherFields; }
		}

		/// <summary>
		/// Setting marks the assignment as internal for its duration, so DoConvertDataSource
		/// neither pretreats the list nor replaces lastList.
		/// </summary>
		protected IList InternalDataSource
		{
			get { return DataSource; }
			set
			{
				isUsingInternalSouce = true;
				DataSource = value;
				isUsingInternalSouce = false;
			}
		}

		protected bool IsModified
		{
			get { return isModified; }
			private set { isModified = value; }
		}

		protected bool IsLoding
		{
			get { return isLoding; }
			private set { isLoding = value; }
		}

		internal bool IsDebuging { get; set; }

		private IDictionary<string, IList<IList>> Caches
		{
			get { return caches; }
		}

		private IList<FieldColumn> FieldColumns
		{
			get { return fieldColumns; }
		}

		private IList<FieldColumn> QtyExpandColumns
		{
			get { return qtyExpandColumns; }
		}

		private IList<IList<string>> ShowFields
		{
			get { return showFields; }
		}

		/// <summary>
		/// The first dimension field of the bill settings, used to group rows and to key Caches.
		/// </summary>
		private string MainIDField
		{
			get { return DrpGridSetting.DimensionFields[0]; }
		}

		/// <summary>
		/// The first Qty field registered; ApportionTotal uses its size to choose which child gets
		/// the rounding difference.
		/// </summary>
		private string MainQtyField
		{
			get { return QtyFields[0]; }
		}
		
		private string SubTotalField
		{
			get
			{
				if (string.IsNullOrEmpty(subTotalField))
					return null;
                else if (IsExpandField(subTotalField)) return STR_CacheOrderList;
                else if (IsOldExpandField(subTotalField)) return STR_CacheOrderList;
				else return subTotalField;
			}
		}
        private bool IsOldExpandField(string fieldName)
        {
            if (PagerSetting.OldExpands == null) return false;
            if (HasPager)
            {
                return ExpandFieldWorker.IsExpandField(fieldName, PagerSetting.OldExpands.Keys);
            }
            else return ExpandFieldWorker.IsExpandField(fieldName, QtyFields);
        }
        public bool NeedDisplayChange
        {
            get { return needDisplayChange; }
            set
            {
                if(needDisplayChange ==value) return;
                needDisplayChange = value;
            }
        }
		#endregion

		#region IDrpGrid 成员

		/// <summary>
		/// Add and remove swap the delegate with Interlocked.CompareExchange, retrying until no
		/// other thread has changed calc between the read and the swap.
		/// </summary>
		public event EventHandler<CalcEventArgs> Calc
		{
			add
			{
				EventHandler<CalcEventArgs> c = calc;
				EventHandler<CalcEventArgs> s;
				do
				{
					s = c;
					EventHandler<CalcEventArgs> newc = (EventHandler<CalcEventArgs>)Delegate.Combine(s, value);
					// CompareExchange returns the value it found; if that differs from s, another
					// change came in first and the loop combines again.
					c = Interlocked.CompareExchange(ref calc, newc, s);
				} while (c != s);
			}
			remove
			{
				EventHandler<CalcEventArgs> c = calc;
				EventHandler<CalcEventArgs> s;
				do
				{
					s = c;
					EventHandler<CalcEventArgs> newc = (EventHandler<CalcEventArgs>)Delegate.Remove(s, value);
					c = Interlocked.CompareExchange(ref calc, newc, s);
				} while (c != s);
			}
		}

		#endregion

		#region Override

        #region static
        /// <summary>
        /// Runs once for the type and sets the report interceptor used by every DrpGrid.
        /// </summary>
        static DrpGrid()
        {
            ReportAction.Interceptor = new DressReportInterceptor();
        }

        #endregion

        /// <summary>
        /// Bill mode only: builds the show fields, registers them, checks that every column exists,
        /// splits the field lists and hooks the expand columns, in that order, because each step
        /// depends on the one before.
        /// </summary>
        protected override void DoConfigColumns()
		{
			base.DoConfigColumns();
			if (HasPager)
			{
				//不用处理
			}
			else
			{
				showFields = GetShowFields(DrpGridSetting);
				AppendFieldColumns();
				DoCheckColumns();
				InitializeFieldsList();

				AppendColumnEvents();
			}
		}
        protected override bool LoadSummaryAfterRefreshState()
        {
            return true;
        }
		/// <summary>
		/// Pager mode loads its settings, hooks the header events and sets dimension column
		/// visibility; bill mode shows or hides the show fields of each level.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			if (HasPager)
			{
				PagerSetting = GetDbPagerSeting();
				SetColumnHeaderEvent();
				SetPagerColumnShow();
			}
			else
				SetColumnShow();
		}

		/// <summary>
		/// Pager rows are bound as they come and kept in lastList; bill data is flattened to
		/// DisplayDimension rows.
		/// </summary>
		protected override IList ConvertDataSource(IList dataSource)
		{
			if (HasPager)
			{
				lastList = dataSource;
				return base.ConvertDataSource(dataSource);
			}
			else
			{
				return DoConvertDataSource(dataSource);
			}
		}

		/// <summary>
		/// Unchanged data skips the rebuild and returns the last tree after renumbering it, or an
		/// empty list if there is none.
		/// </summary>
		protected override IList DoSaveData()
		{
			if (!IsModified)
			{
				UpdateRowNO(lastList);
				return lastList ?? new HashObjectList();
			}
			IList saveData = base.DoSaveData();
			lastList = DoGetTreeList(saveData);
			IsModified = false;
			return lastList;
		}

		/// <summary>
		/// Adds the current display dimension and total mode to the client state sent by the base
		/// grid.
		/// </summary>
		protected override IHashObject DoRequireClientInfo()
		{
			IHashObject result = base.DoRequireClientInfo();
			result["DisplayDimension"] = DisplayDimension;
			result["ShowTotal"] = ShowTotal;
			return result;
		}

		/// <summary>
		/// Re-applies expansion first, then column visibility, because a config reset may have
		/// altered both.
		/// </summary>
		protected override void DoAfterResetConfig()
		{
			base.DoAfterResetConfig();
			DoExpand();
			if (HasPager)
			{
			    if (needDisplayChange)
			    {
			        SetPagerColumnShow();
			    }
			    SetColumnVisible();
			}
			else SetColumnShow();
		}

		/// <summary>
		/// Clears the sort mark of every parent header, so only the clicked column keeps a sort
		/// indicator.
		/// </summary>
		protected override void DoBeforeProcessSort(Column clickColumn)
		{
			base.DoBeforeProcessSort(clickColumn);
			foreach (Column column in Columns)
			{
				if (null == column.Parent)continue;

				column.Parent.SortOrder = ColumnSortOrder.None;
			}
		}

		#endregion

		#region IDrpGrid 成员

		/// <summary>
		/// Assistant key fields may be added only before initialization.
		/// </summary>
		public void AddAssistentKeyField(string field)
		{
			if (IsInitialized)
			{
				throw new InvalidOperationException();
			}
			assistantKeyFields.Add(field);
		}

		public int GetRowNO(IHashObject rowData)
		{
			return DoGetRowNO(rowData);
		}

		/// <summary>
		/// Expects exactly one ID per dimension, main type ID first, and returns the expand field
		/// name built from their cache indexes.
		/// </summary>
		public string GetExpandField(string field, params string[] ids)
		{
			if (ids.Length != Dimension)
			{
				throw new InvalidOperationException("ID参数的个数不对，应该跟维度一致");
			}
			return DoGetExpandField(field, ids);
		}

		/// <summary>
		/// Pager mode checks the expand map's quantity fields; bill mode checks QtyFields.
		/// </summary>
		public bool IsExpandField(string fieldName)
		{
            if (HasPager)
            {
                return ExpandFieldWorker.IsExpandField(fieldName, PagerSetting.Expands.Keys);
            }
            else return ExpandFieldWorker.IsExpandField(fieldName, QtyFields);

		}

		/// <summary>
		/// Rebuilds the rows one level below the display dimension from the row's expand fields.
		/// </summary>
		public IList GetRowDetailList(IHashObject rowData)
		{
			return GetChildsDetailList(DisplayDimension + 1, rowData);
		}

		public void AddQty(string dataField)
		{
			AddQty(dataField, string.Empty);
		}

		/// <summary>
		/// Registers the field as a quantity with an expand column that starts out expanded.
		/// </summary>
		public void AddQty(string dataField, string expandColumnName)
		{
			DoAddQty(dataField, expandColumnName, true);
		}

		public void AddQty(string dataField, string expandColumnName, bool isExpand)
		{
			DoAddQty(dataField, expandColumnName, isExpand);
		}

		public void AddTotal(string dataField)
		{
			DoAddTotal(dataField);
		}

		public void AddOther(string dataField)
		{
			DoAddOther(dataField);
		}

		/// <summary>
		/// Three ways to expand: merged size headers when showExpandHeader is set, Pager-driven
		/// expansion in pager mode, or per-quantity expansion based on the selected row in bill
		/// mode.
		/// </summary>
		public void DoExpand()
		{
            if (showExpandHeader)
            {
                ExpandAll();
            }
            else if (HasPager)
            {
                DoPagerExpand();
            }
            else
            {
                foreach (FieldColumn qtyExpand in QtyExpandColumns)
                {
                    DrpExpandColumn(qtyExpand.ExpandColumnName, GetExpand(qtyExpand));
                }
            }
		}

		/// <summary>
		/// Does nothing unless the expand header mode is on.
		/// </summary>
		public void ExpandAll()
		{
            if (!showExpandHeader) return;
			if (HasPager)
			{
				DoPagerExpandAll();
			}
			else
				DoBillExpandAll();
		}

		/// <summary>
		/// Sets the field directly, skipping the save, refresh and Pager update done by the
		/// DisplayDimension setter.
		/// </summary>
		public void SetDisplayDimendion(int displayDimension)
		{
			this.displayDimension = (uint)displayDimension;
		}

		/// <summary>
		/// At display dimension 1 or Dimension every expand column is collapsed with an empty
		/// object. Otherwise the size names of every size group in the rows are merged into one
		/// multi-line header list and applied to each expand column.
		/// </summary>
		private void DoBillExpandAll()
		{
			if (DisplayDimension == 1 || DisplayDimension == Dimension)
			{
				foreach (FieldColumn column in QtyExpandColumns)
				{
					DrpExpandColumn(column.ExpandColumnName, new HashObject());
				}
			}
			else
			{
				IList<string> targetlist = new List<string>();
				IDictionary<string, IList<string>> sizeList = GetBillSizeNameList();
				SetExpandString(targetlist, sizeList);
				foreach (FieldColumn column in QtyExpandColumns)
				{
					IHashObject hoExpand = GetExpandHashObject(column.NameOrField, targetlist);
					DrpExpandColumn(column.ExpandColumnName, hoExpand);
				}
			}
		}

		public void SetQtyColumnExpand(string columnName, bool isExpand)
		{
			DoSetQtyColumnExpand(columnName, isExpand);
		}

		public bool ModifyCache(string typeid, params IList[] caches)
		{
			return ModifyCache(typeid, (IList<IList>)new List<IList>(caches));
		}

		/// <summary>
		/// Stores the cache lists for one main type ID, replacing any earlier entry; the count must
		/// be Dimension - 1 and the ID must not be empty. The result is false in every case.
		/// </summary>
		public bool ModifyCache(string typeID, IList<IList> caches)
		{
			if (caches.Count != Dimension - 1)
			{
				throw new InvalidProgramException();
			}
			if (String.IsNullOrEmpty(typeID))
			{
				throw new InvalidProgramException();
			}
			Caches[typeID] = caches;

			return false;
		}

		#endregion

		/// <summary>
		/// Null yields an empty list; otherwise the flat rows are grouped into a tree as in
		/// DoSaveData.
		/// </summary>
		public IList GetTreeList(IList list)
		{
			if (list == null)
			{
				return new HashObjectList();
			}
			return DoGetTreeList(list);
		}

		public void PagerRefresh(IHashObject queryParams)
		{
			PagerRefresh(queryParams, null);
		}

		public void PagerRefresh(IHashObject queryParams, Action action)
		{
		    Pager.Refresh(queryParams, action);
		}

		/// <summary>
		/// Names are lower-cased and trimmed so they match the lower-cased pager dimension fields.
		/// </summary>
		public void AddVisibleColumn(string columnName)
		{
			if (string.IsNullOrEmpty(columnName))
				throw new InvalidOperationException("添加可见列不能为空");
			visibleBaseInfoColumns.Add(columnName.ToLower().Trim());
		}

		public void ClearVisibleColumns()
		{
			visibleBaseInfoColumns.Clear();
		}

		/// <summary>
		/// Base info columns are ignored here; other settings are recorded and applied later by
		/// SetColumnVisible().
		/// </summary>
		public void SetCommonColumnVisible(string columnNameOrDataField, bool isVisible)
		{
			Column column = Columns[columnNameOrDataField];
			if (column is XWBaseInfoColumn)
				return;
			columnVisible[columnNameOrDataField.ToLower()] = isVisible;
		}

		// distributingColumn: the expanded (distributing) columns, as every caller that names it passes
		public void AddVisibleColumns(string dataField, bool distributingColumn = true)
		{
			if(distributingColumn)
                visibleDistributingColumns.Add(dataField);
            else
                AddVisibleColumn(dataField);
		}

		public void ClearVisibleDisColumns()
		{
            visibleDistributingColumns.Clear();  
		}

		#region Events

		/// <summary>
		/// Rebuilds the edited row's detail tree from its expand fields, sums quantities back up
		/// the tree, and writes the new total of the edited quantity field into the row before
		/// raising Calc and updating the selection.
		/// </summary>
		void ExpandColumn_Change(object sender, ColumnChangeEventArgs e)
		{
			IHashObject rowData = e.RowData as IHashObject;

			// 重新计算，展开字段的汇总信息
			IHashObject hoGroup = new HashObject();
			IList list = new HashObjectList();
			list.Add(rowData);
			// A one-row list from 0 to 0 makes SetItem rebuild hoGroup's children from that row
			// alone.
			SetItem(hoGroup, list, DisplayDimension, 0, 0);

			// The walk starts at DisplayDimension, so quantities are summed from the deepest level
			// up into hoGroup.
			DoLayer(new DoLayerArgs(hoGroup, DisplayDimension, Dimension, null, null)
				{
					HoNow = hoGroup,
					AfterChildsAction = DoCollectQty
				});
			// Maps the edited expand field back to its quantity field, so only that quantity is
			// replaced in the row.
			string qtyField = ExpandFieldWorker.GetQtyField(e.Column.DataField);
			rowData[qtyField] = hoGroup[qtyField];

			RaiseCalc(CalcType.Total, rowData, rowData);
			ModifySelectedRowData(rowData);
		}

		/// <summary>
		/// Marks the data dirty so DoSaveData rebuilds the tree, then refreshes the expand columns.
		/// </summary>
		private void DrpGrid_Change(object sender, EventArgs e)
		{
			IsModified = true;
           
			// 第二点：
			// 光标离开表格的行时，应该检测展开列的值是否有变化
			// 如果有变化，则应该处理点选事件
			DoExpand();
		}

		private void DrpGrid_AfterDataBind(object sender, EventArgs e)
		{
		}

		private void DrpGrid_SelectionChanged(object sender, EventArgs e)
		{
            DoExpand();
		}

		/// <summary>
		/// Internal fields whose names start with an underscore and have no caption cannot be
		/// edited.
		/// </summary>
		private void DrpGrid_CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
			string dataField = e.Column.DataField;
			if (dataField.StartsWith("_") && string.IsNullOrEmpty(e.Column.Caption))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Adds a size switch item that toggles showExpandHeader and re-runs DoExpand.
		/// </summary>
		private void DrpGrid_PopopMenuLoading(object sender, XWGridPopopMenuEventArgs e)
		{
            e.PopupMenu.Name = "DrpMenu";
            if (needSizeExchange)
            {
                MenuItem sizeExchange;
                sizeExchange = new MenuItem();
                sizeExchange.Text = "尺码切换";
                sizeExchange.Name = "SizeExchange";
                sizeExchange.Click += (sender1, e1) =>
                {
                    if (showExpandHeader) showExpandHeader = false;
                    else showExpandHeader = true;
                    DoExpand();
                    
                };
                // Inserted two places before the end, so the menu must already hold at least two
                // items.
                e.PopupMenu.Items.Insert(e.PopupMenu.Items.Count - 2, sizeExchange);
            }
		}

        /// <summary>
        /// The size switch is shown only at display dimension 2.
        /// </summary>
        private void DrpGrid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            foreach (MenuItem menuItem in e.PopupMenu.Items)
            {
                if (menuItem.Name == "SizeExchange")
                {
                    if (displayDimension == 2)
                    { 
                        menuItem.IsVisible = true;
                    }
                    else
                    {
                        menuItem.IsVisible = false;
                    }
                }
            }
        }

		#endregion

		#region instance function

		/// <summary>
		/// Maps each ID to its dimension field, then looks up the cache index of each level below
		/// the display dimension from the deepest level upward, inserting at the front so the
		/// indexes end up in level order. Levels whose ID is not in the cache are left out.
		/// </summary>
		private string DoGetExpandField(string field, string[] ids)
		{
            string typeID = ids[0];
            IHashObject hoIds = new HashObject();
            for (int i = 0; i < ids.Length; i++)
            {
                hoIds[DrpGridSetting.DimensionFields[i]] = ids[i];
            }
            IList<int> indexs = new List<int>();
            // For example, with Dimension 3 and DisplayDimension 1, i is 2 then 1, giving indexes
            // for dimensions 3 and 2 that end up as [index2, index3].
            for (int i = ids.Length - 1; i >= System.Convert.ToInt32(DisplayDimension); i--)
            {
                int index;
                if (false == TryGetTypeIDIndex(typeID, hoIds, (uint)(i + 1), out index)) continue;
                indexs.Insert(0, index);
            }

			return ExpandFieldWorker.GetField(field, indexs);
		}

		/// <summary>
		/// Reloads PagerSetting first because the expand map can change with the query state.
		/// </summary>
		private void DoPagerExpand()
		{
			PagerSetting = GetDbPagerSeting();
			if (DisplayDimension == 1 || DisplayDimension == Dimension || DisplayDimension == 0)
			{
				foreach(KeyValuePair<string, string> item in PagerSetting.Expands)
				{
					DrpExpandColumn(item.Value, new HashObject());
				}
			}
			else
			{
				IList<int> maxCounts = GetMaxCount();
				foreach (KeyValuePair<string, string> item in PagerSetting.Expands)
				{
				    Column col = Columns[item.Value];
				    col.AllowSort = false;
                    // With no selection, or with a subtotal row selected, the column keeps
                    // whatever expansion it had.
                    if (SelectedRowData == null || SelectedRowData.GetValue<int>(STR_TypeField) == INT_TotalRowType) { }
                    else
					    DrpExpandColumn(item.Value, GetPagerExpand(item.Key, maxCounts));
				}
			}
		}
		

		/// <summary>
		/// Same as DoPagerExpand, but uses the merged size names of all rows rather than the
		/// selected row.
		/// </summary>
		private void DoPagerExpandAll()
		{
			PagerSetting = GetDbPagerSeting();
			if (DisplayDimension == 1 || DisplayDimension == Dimension || DisplayDimension == 0)
			{
				foreach (KeyValuePair<string, string> item in PagerSetting.Expands)
				{
					DrpExpandColumn(item.Value, new HashObject());
				}
			}
			else
			{
				IList<string> targetlist = new List<string>();
				IDictionary<string, IList<string>> sizeList = GetReportSizeNameList();
				SetExpandString(targetlist, sizeList);
				foreach (KeyValuePair<string, string> item in PagerSetting.Expands)
				{
					Column col = Columns[item.Value];
					col.AllowSort = false;
					IHashObject hoExpand = GetExpandHashObject(item.Key, targetlist);
					DrpExpandColumn(item.Value, hoExpand);
				}
			}
		}

		private void ExpandStandarAll()
		{
			IList<string> targetList = new List<string>();
			IDictionary<string, IList<string>> sizeList;
			if (HasPager)
			{
				sizeList = GetReportSizeNameList();
			}
			else
			{
				sizeList = GetBillSizeNameList();
			}
			SetExpandString(targetList, sizeList);
			foreach (KeyValuePair<string, string> item in PagerSetting.Expands)
			{
				IHashObject expandExpandObj = GetExpandHashObject(item.Key, targetList);
				DrpExpandColumn(item.Value, expandExpandObj);
			}
		}

		/// <summary>
		/// One size name list per size group, taken from the dimension-3 cache of each row's goods
		/// ID. A row without a size group ID throws, and groups whose cache has fewer than two
		/// lists are left out.
		/// </summary>
		private IDictionary<string, IList<string>> GetBillSizeNameList()
		{
			IHashObject rowData = null;
			IDictionary<string, IList<string>> sizeList = new Dictionary<string, IList<string>>();
			for (int pos = 0; pos < RecordCount; pos++)
			{
				rowData = GetRowData(pos) as IHashObject;
				string ptypeID = rowData.GetValue<string>("goodsid");

				string sku2GroupID = rowData.GetValue<string>(STR_Sku2GroupField);
				if(string.IsNullOrEmpty(sku2GroupID))
				{
					throw new InvalidOperationException("尺码组ID为空！");
				}
				if (sizeList.ContainsKey(sku2GroupID)) continue;
				IList<IList> caches = GetCaches(ptypeID, sku2GroupID);
				// The size names are read from caches[1], the list for dimension 3.
				if (caches.Count < 2) continue;
				sizeList[sku2GroupID] = GetSizeNameList(caches[1], "sku2name");
			}
			return sizeList;
		}

		/// <summary>
		/// Returns null when the type ID has no cache entry; the size group ID is not used in the
		/// lookup.
		/// </summary>
		private IList<IList> GetCaches(string typeID, string sizeGrouypID)
		{
            if (string.IsNullOrEmpty(typeID))
            {
                throw new InvalidOperationException("typeID为空");
            }
            IList<IList> caches;
            Caches.TryGetValue(typeID, out caches);
			return caches;
		}

		/// <summary>
		/// Keys are built as "_{field}_{i}", so field "qty" with two names gives "_qty_0" and
		/// "_qty_1"; trailing newline characters are trimmed from each name.
		/// </summary>
		private IHashObject GetExpandHashObject(string expandField, IList<string> list)
		{
			IHashObject hoExpand = new HashObject();
			for (int i = 0; i < list.Count; i++)
			{
                string tmp = list[i].TrimEnd(Environment.NewLine.ToCharArray());
                hoExpand[string.Format("_{0}_{1}", expandField, i)] = tmp;
			}
			return hoExpand;
		}

		/// <summary>
		/// Pager version of GetBillSizeNameList: subtotal rows are skipped and caches come from
		/// each row's own cache list.
		/// </summary>
		private IDictionary<string, IList<string>> GetReportSizeNameList()
		{
			IHashObject rowData = null;
			IDictionary<string, IList<string>> sizeList = new Dictionary<string, IList<string>>();
			for (int pos = 0; pos < RecordCount; pos++)
			{
				rowData = GetRowData(pos) as IHashObject;
				string sku2GroupID = rowData.GetValue<string>(STR_SizeGroupIDField);
				if (IsSubTotalRow(rowData)) continue;
				if (string.IsNullOrEmpty(sku2GroupID))
				{
					throw new InvalidOperationException("尺码组ID为空！");
				}
				if (sizeList.ContainsKey(sku2GroupID)) continue;
                IList<IList> caches = rowData.GetValue<List<IList>>(STR_CacheList);
				if (caches.Count < 2) continue;
				sizeList[sku2GroupID] = GetSizeNameList(caches[1]);
			}
			return sizeList;
		}

		/// <summary>
		/// Reads the display field of each cache item; every item must be a hash object.
		/// </summary>
		private IList<string> GetSizeNameList(IList sizeList)
		{
			IList<string> result = new List<string>();
			for (int i = 0; i < sizeList.Count; ++i)
			{
				IHashObject item = sizeList[i] as IHashObject;
				result.Add(item.GetValue<string>(STR_DisplayField));
			}
			return result;
		}

        private IList<string> GetSizeNameList(IList sizeList,string sizeNameField)
		{
			IList<string> result = new List<string>();
			for (int i = 0; i < sizeList.Count; ++i)
			{
				IHashObject item = sizeList[i] as IHashObject;
                result.Add(item.GetValue<string>(sizeNameField));
			}
			return result;
		}

		/// <summary>
		/// The first group starts the list and each later group adds one more line to every slot.
		/// </summary>
		private void SetExpandString(IList<string> targetlist, IDictionary<string, IList<string>> sizeList)
		{
			int pos = 0;
			foreach (KeyValuePair<string, IList<string>> item in sizeList)
			{
				bool isFirstAdd = false;
				if (pos == 0) isFirstAdd = true;
				MergeSizeList(targetlist, item.Value, isFirstAdd);
				pos++;
			}
		}

		/// <summary>
		/// Merges sizeList into targetList by slot. Example: target ["S","M"] plus source
		/// ["36","37","38"] gives ["S\n36", "M\n37", "\n38"]; a later source ["X"] gives
		/// ["S\n36\nX", "M\n37\n  ", "\n38\n  "], with two spaces padding each missing size.
		/// </summary>
		private void MergeSizeList(IList<string> targetList, IList<string> sourceList, bool isFirstAdd)
		{
			int deltaCount = sourceList.Count - targetList.Count;
			int count = targetList.Count;
			// New slots start with as many line breaks as the last existing slot has, minus one,
			// so their lines line up with the other slots.
			for (int i = 0; i < deltaCount; i++)
			{
				string tmp = string.Empty;
				if (isFirstAdd == false)
				{
					string[] expandStr = targetList[count - 1].Split(new string[]{Environment.NewLine}, StringSplitOptions.None);
					for (int j = 1; j < expandStr.Length; j++)
					{
						tmp += string.Format("{0}", Environment.NewLine);
					}
				}
				targetList.Add(tmp);
			}
			// Slots past the end of the source get two spaces, keeping the line count of every
			// slot equal.
			for (int i = 0; i < targetList.Count; i++)
			{
				string tmp = string.Empty;
				if (isFirstAdd == false) tmp += Environment.NewLine;
				if (i < sourceList.Count)
				{
					tmp += sourceList[i];
				}
				else
				{
					tmp += "  " ;
				}
				targetList[i] = targetList[i] + tmp;
			}
		}

		/// <summary>
		/// One counter per hidden level, from DisplayDimension to Dimension - 1, starting at zero;
		/// each non-subtotal row's caches update the counters through GetExpandCounts.
		/// </summary>
		private IList<int> GetMaxCount()
		{
			IList<int> result = new List<int>();
			for (int i = Convert.ToInt32(DisplayDimension); i < Dimension; i++)
			{
				result.Add(0);
			}
			IList list = lastList ?? new HashObjectList();
			foreach (IHashObject group in list)
			{
				int type = group.GetValue<int>(STR_TypeField);
                if (type == INT_TotalRowType) continue;
				if (!group.ContainsKey(STR_CacheList)) continue;
				DimCaches caches = GetDimCaches(group[STR_CacheList]);
				if (caches == null) continue;
				caches.GetExpandCounts(DisplayDimension, Dimension, result);
			}
			return result;
		}

		/// <summary>
		/// Returns an empty object when nothing is hidden or no row is selected; otherwise it
		/// builds the expand object from the selected row's caches.
		/// </summary>
		private IHashObject GetPagerExpand(string field, IList<int> maxCounts)
		{
            if (maxCounts.Count == 0 || SelectedRowData == null) { return new HashObject(); }
			IHashObject hoData = SelectedRowData;
			DimCaches caches = GetDimCaches(hoData[STR_CacheList]);
			ExpandFieldWorker worker = new ExpandFieldWorker(this, field, maxCounts, caches, true);
			return worker.ExpandObject;
		}

		/// <summary>
		/// Wraps each cache list in a DimCache whose offset is the first item's "startcol" value,
		/// or 0 if there is none. Each list must hold at least one item, and items that are not
		/// hash objects are skipped.
		/// </summary>
		private static DimCaches GetDimCaches(IList<IList> caches)
		{
			DimCaches dimCaches = new DimCaches();
            const string startPos = "startcol";
            int i = 0;
			foreach (IList list in caches)
			{
				++i;
				IHashObject first = list[0] as IHashObject;
			    int offset = 0;
			    if (first.ContainsKey(startPos))
			    {
			        offset = first.GetValue<int>(startPos);
			    }
				DimCache temp = new DimCache(offset);
				foreach (object hoItem in list)
				{
					IHashObject ho = hoItem as IHashObject;
					if (ho == null) continue;
					temp.Add(ho);
				}
				dimCaches.Add(temp);
			}
			return dimCaches;
		}

		/// <summary>
		/// Pager variant: expects an array of hash objects, each with an Offset and a Cache array.
		/// A value that is not an array yields an empty DimCaches.
		/// </summary>
		private DimCaches GetDimCaches(object dataObj)
		{
		    DimCaches dimCaches = new DimCaches();
		    object[] data = dataObj as object[];
		    if (data == null) return dimCaches;
		    for (int i = 0; i < data.Length; i++)
		    {
		        IHashObject cacheHashObj = data[i] as IHashObject;
		        int offset = cacheHashObj.GetValue<int>(STR_OFFSET);
                object[] caches = cacheHashObj["Cache"] as object[];
                DimCache temp = new DimCache(offset);
                for (int j = 0; j < caches.Length; j++)
		        {
                    IHashObject ho = caches[j] as IHashObject;
                    if (ho == null) continue;
                    temp.Add(ho);
                }
                dimCaches.Add(temp);
		    }
		    return dimCaches;
		}

		/// <summary>
		/// Expansion is empty at display dimension 1 or Dimension, or when the column is not marked
		/// expanded. Otherwise the widths come from all rows and the values from the selected row's
		/// type caches.
		/// </summary>
		private IHashObject GetExpand(FieldColumn qtyExpand)
		{
			if (DisplayDimension == 1 || DisplayDimension == Dimension || !qtyExpand.IsExpand)
			{
				return new HashObject();
			}
			IList<int> maxCount = GetMaxCounts();

            var rowData = this.SelectedRowData;
            if(rowData==null)
			    return new ExpandFieldWorker(this, qtyExpand.NameOrField, maxCount, null, false).ExpandObject;
            
            string typeID = GetTypeID(rowData, MainIDField);
			DimCaches cache;
			if (!TryGetCaches(typeID, out cache))
			{
				return new ExpandFieldWorker(this, qtyExpand.NameOrField, maxCount, cache, true).ExpandObject;
			}
			return new ExpandFieldWorker(this, qtyExpand.NameOrField, maxCount, cache, true).ExpandObject;
		}

		/// <summary>
		/// For each hidden level, the largest cache size over all rows. Any row without a cache
		/// entry throws.
		/// </summary>
		private IList<int> GetMaxCounts()
		{
			int count = Convert.ToInt32(Dimension - DisplayDimension);
			IList<int> maxCounts = new List<int>(count);
			for (int i = 0; i < count; i++)
			{
				maxCounts.Add(0);
			}

			for (int i = 0; i < RecordCount; i++)
			{
				string id = GetTypeID(GetRowData(i) as IHashObject, MainIDField);
				IList<IList> caches;
				if (!TryGetCaches(id, out caches))
				{
					throw new InvalidOperationException();
				}

				for (int j = 0; j < count; j++)
				{
					// Level DisplayDimension + j + 1 has its list at position level - 2; for
					// example, Dimension 3 and DisplayDimension 2 give one counter read from
					// caches[1].
					int index = Convert.ToInt32(DisplayDimension) + j - 1;
					IList cache = caches[index];
					maxCounts[j] = System.Math.Max(maxCounts[j], cache.Count);
				}
			}
			return maxCounts;
		}

		/// <summary>
		/// A missing column, or one hidden in design, is given an empty object so that it shows no
		/// expanded cells.
		/// </summary>
		private void DrpExpandColumn(string columnName, IHashObject hoExpand)
		{
			Column column = Columns[columnName];
			if (column == null)
			{
				hoExpand = new HashObject();
			}
            if (column != null && !column.DesignVisible)
            {
                hoExpand = new HashObject();
            }
			ExpandColumn(columnName, hoExpand);
		}

		/// <summary>
		/// 设置数量字段是否显示明细字段，即是否展开
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="isExpand"></param>
		private void DoSetQtyColumnExpand(string columnName, bool isExpand)
		{
			if (HasPager)
			{
				// 处理另外的地方，这里不用处理
			}
			else
			{
				// FieldColumn is a struct, so the matching entry is copied, changed, removed and
				// appended again; this moves it to the end of the list. When several entries
				// match, the last one is used.
				FieldColumn tempColumn = new FieldColumn();
				int index = -1;
				for (int i = 0; i < QtyExpandColumns.Count; i++)
				{
					FieldColumn column = QtyExpandColumns[i];
					if (column.ExpandColumnName == columnName)
					{
						index = i;
						tempColumn = column;
					}
				}
				if (index == -1)
				{
					throw new InvalidOperationException();
				}
				// A name that matches no expand column throws before anything changes.
				QtyExpandColumns.RemoveAt(index);
				tempColumn.IsExpand = isExpand;
                tempColumn.ExpandColumn.DesignVisible = isExpand;
				QtyExpandColumns.Add(tempColumn);

				if (IsInitialized)
				{
					DoExpand();
				}
			}
		}

		/// <summary>
		/// Null rows are not subtotal rows.
		/// </summary>
		private bool IsSubTotalRow(IHashObject rowData)
		{
			if (rowData == null) return false;
			int rowType = rowData.GetValue<int>(STR_TypeField);
			if (rowType == INT_TotalRowType) return true;
			return false;
		}

		private void SetPagerMerge(bool isMerge)
		{
			int i = 0;
			foreach (string dimensionField in PagerSetting.DimensionFields)
			{
				i++;
				if (i > DisplayDimension) break;
				SetColumnMerge(dimensionField, isMerge);
			}
		}

		private void SetColumnMerge(string nameOrField, bool isMerge)
		{
			Column column = Columns[nameOrField];
			if (column == null) return;
			column.AutoMerge = isMerge;
		}

		/// <summary>
		/// Column visibility is set before the UpdateMode command is sent, and the sort mark is
		/// cleared because the server reloads the rows; DoExpand runs when the refresh completes.
		/// </summary>
		private void SetPagerDisplayDimension(uint value)
		{
			SetPagerColumnShow();
			IHashObject rememberDestroyDataInfo = new HashObject();
			rememberDestroyDataInfo["Command"] = "UpdateMode";
			rememberDestroyDataInfo["Data"] = value;
            Pager.AutoDisableFormWhenLoading = true;
            ClearSortFlag();
			Pager.RefreshState(rememberDestroyDataInfo, DoExpand);
		}

		/// <summary>
		/// Sorting is turned off while totals are shown. Before initialization only the flag is
		/// stored.
		/// </summary>
		private void SetPagerTotal(bool value)
		{
			showTotal = value;
			AllowSort = !value;
			// 对于第一次设置未初始化前，不需要作以下处理
			if (!IsInitialized)
			{
				return;
			}
            Pager.AutoDisableFormWhenLoading = true;
            // Without a focused column the command carries a null field and nothing is refocused
            // after the refresh.
            if (FocusedColumn == null)
            {
                IHashObject ret2 = new HashObject();
                ret2["Command"] = "UpdateShowTotalMode";
                ret2["DisplayDimesion"] = displayDimension;
                ret2["Data"] = value;
                ret2["Field"] = null;
                Pager.RefreshState(ret2);
                return;
            }
            string field = FocusedColumn.DataField;
            IHashObject ret = new HashObject();
            ret["Command"] = "UpdateShowTotalMode";
            ret["Data"] = value;
            ret["Field"] = field;
            ret["DisplayDimesion"] = displayDimension;

            ClearSortFlag();
            Pager.RefreshState(ret, () =>
                {
                    FocusSelectedRowColumn(field);
                    DoExpand();
                    isShowTotalRefrshed = true;
                });
		}

		/// <summary>
		/// Each expand column recomputes its row through ExpandColumn_Change.
		/// </summary>
		private void AppendColumnEvents()
		{
			foreach (FieldColumn item in QtyExpandColumns)
			{
				item.ExpandColumn.Change += ExpandColumn_Change;
			}
		}

		/// <summary>
		/// Hooks the header click of every parent column in pager mode.
		/// </summary>
		private void SetColumnHeaderEvent()
		{
			if (!HasPager) return;
			foreach (Column column in Columns)
			{
				if (column.Parent == null) continue;
				column.Parent.HeaderClick += Column_HeaderClick;
			}
		}

		private void Column_HeaderClick(object sender, EventArgs e)
		{
		}

		private void SetOrder(Column headerColumn, bool asc)
		{
			Column column = headerColumn.Children[0];
			IHashObject ret = new HashObject();
			ret["Command"] = "SetOrder";
			ret["Field"] = column.DataField;
			ret["Data"] = asc;

			ClearSortFlag();
		    Pager.AutoDisableFormWhenLoading = true;
		    Pager.RefreshState(ret, () =>
		        {
                    FocusSelectedRowColumn(column.DataField);
                    IsLoding = false;
		        });
		}

		/// <summary>
		/// Column visibility must match the new dimension before the rows are rebuilt from lastList
		/// and expanded.
		/// </summary>
		private void RefreshExpandDimension()
		{
			SetColumnShow();
            ReloadData();
			DoExpand();
		}

        /// <summary>
        /// Uses InternalDataSource so that lastList stays as it is during the rebuild.
        /// </summary>
        private void ReloadData()
        {
            InternalDataSource = lastList;
        }

		#endregion

		#region 单据模式

		/// <summary>
		/// Groups consecutive rows that share the main ID and Other fields into top-level nodes and
		/// builds each subtree. It then sums quantities upward, and finally raises Calc below the
		/// display level while collecting totals above it and handing the rounding difference to
		/// the largest child at or below it.
		/// </summary>
		private IList DoGetTreeList(IList list)
		{
			IList treeList = new HashObjectList();

			int nowIndex = 0;
			int fromIndex;
			int toIndex;
			// The out parameter nowIndex gets the start of the run; toIndex is its last row, and
			// the next search starts after it.
			while (TryGetTreeList(list, Dimension, nowIndex, out nowIndex, out toIndex))
			{
				treeList.Add(GetTreeItem(list, 1, nowIndex, toIndex));
				nowIndex = toIndex + 1;
			}
			// 自底向上解决问题
			foreach (IHashObject ho in (IList)treeList)
			{
				DoLayer(new DoLayerArgs(ho, 1, Dimension, null, null) { HoNow = ho, AfterChildsAction = DoCollectQty });
			}
			// 自顶向下解决问题
			foreach (IHashObject ho in (IList)treeList)
			{
				// 完成应收金额的计算
				// 1、先自底向上统计
				// 2、再自顶向下分摊
				DoLayer(new DoLayerArgs(ho, 1, Dimension, null, null) { HoNow = ho, BeforeNowAction = GenerateTotal, AfterChildsAction = DoFixedTotal });
			}
			return treeList;
		}

		/// <summary>
		/// Builds the node for rows from..to at level dim. Level 1 also copies base and Other
		/// fields. At the display level the node gets its detail from SetItem plus its totals; at
		/// the deepest level it gets its quantities; other levels recurse into runs of equal IDs.
		/// </summary>
		private IHashObject GetTreeItem(IList list, uint dim, int from, int to)
		{
			IHashObject rowData = list[from] as IHashObject;
			IHashObject row = new HashObject();
			CopyField(list[from] as IHashObject, row, GetIDField(dim));

			if (dim == 1)
			{
				DoCopyBaseFields(rowData, row, 1);
				DoCopyOtherFields(rowData, row);
			}
			// The display check comes first, so when DisplayDimension equals Dimension the node
			// takes the SetItem path.
			if (DisplayDimension == dim)
			{
				SetItem(row, list, dim, from, to);
				CopyFields(list[from] as IHashObject, row, TotalFields);
				return row;
			}
			else if (dim == Dimension)
			{
				CopyFields(list[from] as IHashObject, row, QtyFields);
				return row;
			}
			else
			{
				IList childs = new HashObjectList();
				int childsFrom = from;
				int childsTo = to;
				while (TryGetChildsList(list, dim + 1, from, to, childsFrom, out childsFrom, out childsTo))
				{
					childs.Add(GetTreeItem(list, dim + 1, childsFrom, childsTo));
					childsFrom = childsTo + 1;
				}
				row[STR_DetailListField] = childs;
				return row;
			}
		}

		/// <summary>
		/// Adds the Total fields of rows from+1..to into the first row and returns it; the first
		/// row itself is changed. Example: totals 5 and 3 give 8 in the first row.
		/// </summary>
		private IHashObject GetNewItem(IList oldList, int fromIndex, int toIndex)
		{
			IHashObject row = oldList[fromIndex] as IHashObject;
			if (row == null)
				return null;
			for (int i = fromIndex + 1; i <= toIndex; i++)
			{
				foreach (string field in totalFields)
				{
					row[field] = row.GetValue<decimal>(field) + (oldList[i] as IHashObject).GetValue<decimal>(field);
				}
			}
			return row;
		}

		/// <summary>
		/// Sets the node's row number to from + 1 and, above the deepest level, rebuilds its
		/// children from the row's expand fields, then copies the row number to every descendant.
		/// </summary>
		private void SetItem(IHashObject hoTree, IList list, uint dim, int from, int to)
		{
			IHashObject newItem = new HashObject();
			if (Dimension == dim && from != to)
			{
				newItem = GetNewItem(list, from, to);
			}
			IHashObject hoRow = null;
			if (newItem.Count == 0)
			{
				hoRow = list[from] as IHashObject;
			}
			else
			{
				hoRow = newItem;
			}
            // Row numbers start at 1, so the first row of the list gets 1.
            DoSetRowNO(hoTree, from + 1);
            if (hoRow == null)
            {
                throw new InvalidProgramException("不可能！！！！！！！！！！！！！！！！！！");
            }
			if (dim == Dimension) return;

			// The row is read from the level just below dim, and the flat detail list is then
			// grouped into subtrees.
			IList childs = GetChildsDetailList(dim + 1, hoRow);
			hoTree[STR_DetailListField] = GetTreeChildFormList(dim + 1, childs);
			DoLayer(new DoLayerArgs(hoTree, dim, Dimension, null, null) { HoNow = hoTree, AfterNowAction = DoSetRowNO });
		}

		/// <summary>
		/// Groups the flat detail list into runs that share the dimension's ID field and builds a
		/// subtree for each run.
		/// </summary>
		private IList GetTreeChildFormList(uint dim, IList childs)
		{
			int fromIndex = 0;
			int toIndex;
			IList result = new HashObjectList();
			while (TryGetChildsList(childs, dim, 0, childs.Count - 1, fromIndex, out fromIndex, out toIndex))
			{
				result.Add(GetTreeItem(childs, dim, fromIndex, toIndex));
				fromIndex = toIndex + 1;
			}
			return result;
		}

		/// <summary>
		/// For each expand field at the hidden depth, takes its quantity field and index path,
		/// drops paths that fall outside the caches, and puts values with the same path into one
		/// detail row carrying the IDs from the caches. The main type must have cache entries, or
		/// it throws.
		/// </summary>
		private IList GetChildsDetailList(uint dim, IHashObject hoRow)
		{
			string typeID = GetTypeID(hoRow, MainIDField);
			IList<IList> caches;
			if (!TryGetCaches(typeID, out caches))
			{
				throw new InvalidOperationException();
			}
			IDictionary<string, IHashObject> detailHo = new Dictionary<string, IHashObject>();
			foreach (KeyValuePair<string, object> item in hoRow)
			{
				// Fields that are not detail expand fields for the number of hidden levels are
				// ignored.
				if (!ExpandFieldWorker.IsDetailExpandField(Dimension - DisplayDimension, item.Key, QtyFields)) continue;

				string field = ExpandFieldWorker.GetQtyField(item.Key);
				IList<int> indexs = ExpandFieldWorker.GetIndexs(item.Key);
				if (false == IsValidDetail(caches, dim, indexs))
				{
					continue;
				}

				string key = GetKey(indexs);
				IHashObject detail;
				if (!detailHo.TryGetValue(key, out detail))
				{
					detail = CreateDetail(caches, dim, indexs);
					detailHo[key] = detail;
				}
				detail[field] = item.Value;
			}
			IList result = new HashObjectList();
			foreach (IHashObject item in detailHo.Values)
			{
				result.Add(item);
			}

			return result;
		}

		/// <summary>
		/// A path is valid when every index is inside the cache list of its level, which starts at
		/// position dim - 2.
		/// </summary>
		private bool IsValidDetail(IList<IList> caches, uint dim, IList<int> indexs)
		{
			IHashObject newByObj = new HashObject();
			for (int i = 0; i < indexs.Count; i++)
			{
				int index = indexs[i];
				IList byList1 = caches[Convert.ToInt32(dim) + i - 2];
				if (index >= byList1.Count)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Index i picks the item for level dim + i from caches[dim + i - 2] and copies that
		/// level's ID field; for example, dim 2 with [1,4] uses caches[0][1] and caches[1][4].
		/// </summary>
		private IHashObject CreateDetail(IList<IList> caches, uint dim, IList<int> indexs)
		{
			IHashObject obj = new HashObject();
			for (int i = 0; i < indexs.Count; i++)
			{
				int index = indexs[i];
				IList list = caches[Convert.ToInt32(dim) + i - 2];
				IHashObject listItem = list[index] as IHashObject;
				string pFiled = GetIDField(Convert.ToUInt32(Convert.ToInt32(dim) + i));
				obj[pFiled] = listItem.GetValue<string>(pFiled);
			}
			return obj;
		}

		/// <summary>
		/// Joins the indexes into a key such as "_1_4" for [1,4], so expand fields with the same
		/// path share one detail row.
		/// </summary>
		private static string GetKey(IList<int> indexs)
		{
			string str1 = string.Empty;
			foreach (int i in indexs)
			{
				str1 += string.Format("_{0}", i);
			}
			return str1;
		}

		/// <summary>
		/// Returns false once nowIndex passes to; otherwise it widens nowIndex to the run of rows
		/// within from..to that share the dimension's ID field.
		/// </summary>
		private bool TryGetChildsList(IList list, uint dim, int from, int to, int nowIndex, out int childsFrom,
			out int childsTo)
		{
			childsFrom = nowIndex;
			childsTo = nowIndex;
			if (nowIndex > to)
			{
				return false;
			}
			childsFrom = GetFieldSameIndex(list, from, to, nowIndex, GetIDField(dim), true);
			childsTo = GetFieldSameIndex(list, from, to, nowIndex, GetIDField(dim), false);

			return true;
		}

		#endregion

		#region Pager数据模式

		/// <summary>
		/// Fills in missing settings in place: no dimension fields, an empty expand map and a
		/// dimension count of 3.
		/// </summary>
		private IHashObject ReSetParams(IHashObject data)
		{
			if (!data.ContainsKey("DimensionFields"))
			{
				data.Add("DimensionFields", new object[0]);
			}
			if (!data.ContainsKey("Expands"))
			{
				data.Add("Expands", new HashObject());
			}
			if (!data.ContainsKey("Dimension"))
			{
				data.Add("Dimension", 3);
			}
			return data;
		}

		/// <summary>
		/// Returns null outside pager mode. Field names and expand keys are lower-cased, and the
		/// expand map is read from the query state when it is a hash object, otherwise from the
		/// settings' "Expands" entry.
		/// </summary>
		private DbPagerSetting GetDbPagerSeting()
		{
			if (!HasPager) return null;
		
			DbPagerSetting pagerSetting = new DbPagerSetting();
            IHashObject info = Pager.DataSourceSettings;
			info = ReSetParams(info);
			pagerSetting.Dimension = info.GetValue<uint>("Dimension");
			object[] fields = info.GetValue<object[]>("DimensionFields");

			IList<string> list = new List<string>();
			foreach(object field in fields)
			{
				list.Add(Convert.ToString(field).ToLower());
			}
			pagerSetting.DimensionFields = list;
            // A missing inner "Expands" gives an empty map instead of null.
            IHashObject hoExpands = (Pager.QueryState as IHashObject ?? info.GetValue<IHashObject>("Expands")).GetValue<IHashObject>("Expands");
			if (hoExpands == null) {
			    hoExpands = new HashObject();
			}
			Dictionary<string, string> expands = new Dictionary<string, string>();
			foreach (KeyValuePair<string, object> expand in hoExpands)
			{
				expands.Add(expand.Key.ToLower(), Convert.ToString(expand.Value));
			}
			pagerSetting.Expands = expands;

			return pagerSetting;
		}

		/// <summary>
		/// The first DisplayDimension dimension fields are shown and recorded as visible base info
		/// columns; the rest are hidden and dropped from that list.
		/// </summary>
		private void SetPagerColumnShow()
		{
		    bool visible;
			string dataField = string.Empty;
			for (int i = 0; i < DimensionFields.Count; i++)
			{
				visible = i < DisplayDimension;
				dataField = DimensionFields[i];
				SetBasicColumnVisible(dataField, visible);

				if (visible)
				{
					if (visibleBaseInfoColumns.Contains(dataField))
						continue;
					AddVisibleColumn(dataField);
				}
				else
				{
					if (visibleBaseInfoColumns.Contains(dataField))
					{
						visibleBaseInfoColumns.Remove(dataField);
					}
				}
			}
		}

		#endregion

		#region Column数据模式
		/// <summary>
		/// Show fields of levels below DisplayDimension are made visible and those of the remaining
		/// levels hidden.
		/// </summary>
		private void SetColumnShow()
		{
			int i = 0;
             IList<string> list;
		    for (; i < Convert.ToInt32(DisplayDimension); i++)
			{
				list = ShowFields[i];
				foreach (string field in list)
				{
					SetColumnVisible(field, true);
				}
			}
			i = Convert.ToInt32(DisplayDimension);
			for (; i < ShowFields.Count; i++)
			{
				list = ShowFields[i];
				foreach (string field in list)
				{
					SetColumnVisible(field, false);
				}
			}
		}

		private void SetColumnVisible(string field, bool visible)
		{
			Columns[field].IsVisible = visible;
		}

		/// <summary>
		/// Finds the base info column bound to the field, then sets each of its "name$..."
		/// sub-columns. When shown, only sub-columns named in its DisplayFields appear; when
		/// hidden, all are hidden. A field with no base info column is ignored.
		/// </summary>
		private void SetBasicColumnVisible(string basicField, bool isVisible)
		{
			XWBaseInfoColumn basicColumn = null;
			foreach (Column column in Columns)
			{
				if ((column is XWBaseInfoColumn)&& column.DataField == basicField)
				{
					basicColumn = column as XWBaseInfoColumn;
					break;
				}
			}
            if (basicColumn == null)
            {
                return;
            }

			foreach (Column column in Columns)
			{
				if (column is XWBaseInfoColumn) continue;
				// Only sub-columns whose name starts with the base column's name followed by "$"
				// belong to it.
				if (!column.ColumnName.StartsWith(string.Format("{0}$", basicColumn.ColumnName)))
					continue;
				if(isVisible)
				{
					InternalSetBasicColumnVisible(column, CheckInDisplayField(basicColumn, column.ColumnName));
				}
				else
					InternalSetBasicColumnVisible(column, false);
			}
		}

		private void InternalSetBasicColumnVisible(Column column, bool isVisible)
		{
			if(column is XWBaseInfoColumn)
			{
			}
			else
				InternalSetColumnVisible(column, isVisible);
		}

		/// <summary>
		/// The fourth "$" part of the name must be one of the comma-separated display fields; for
		/// example, "a$b$c$name" is checked for "name". Names with fewer than four parts return
		/// false.
		/// </summary>
		private bool CheckInDisplayField(XWBaseInfoColumn column, string dataField)
		{
			string[] splittedFields = dataField.Split(new char[]{'$'});
			if (splittedFields.Length <= 3)
			{
				return false;
			}
			string field = splittedFields[3];
			string[] displayFields = column.DisplayFields.Split(new char[] { ',' });
			for (int i = 0; i < displayFields.Length; i++)
			{
				if (field == displayFields[i])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Runtime and design visibility are set together, so a config reset keeps the change.
		/// </summary>
		private static void InternalSetColumnVisible(Column column, bool isVisible)
		{
			if (column == null)
			{
				return;
			}
			column.IsVisible = isVisible;
			column.DesignVisible = isVisible;
		}
		#endregion

		#region 增加字段

		/// <summary>
		/// The first quantity must name an expand column; later ones may omit it and then get no
		/// expand entry.
		/// </summary>
		private void DoAddQty(string dataField, string expandColumnName, bool isExpand)
		{
			DoAddColumn(dataField, DrpFieldType.Qty);
			if (QtyExpandColumns.Count == 0 && String.IsNullOrEmpty(expandColumnName))
			{
				throw new InvalidProgramException( "第一次添加的Qty为主Qty，必须设置主Qty的展开列信息");
			}
			DoAddQtyExpand(dataField, expandColumnName, isExpand);
		}

		private void DoAddTotal(string dataField)
		{
			DoAddColumn(dataField, DrpFieldType.Total);
		}

		private void DoAddOther(string dataField)
		{
			DoAddColumn(dataField, DrpFieldType.Other);
		}

		private void DoAddColumn(string dataField, DrpFieldType type)
		{
			FieldColumns.Add(new FieldColumn(this, dataField, type));
		}

		/// <summary>
		/// An empty expand column name registers nothing.
		/// </summary>
		private void DoAddQtyExpand(string dataField, string expandColumnName, bool isExpand)
		{
			if (string.IsNullOrEmpty(expandColumnName))
			{
				return;
			}
			QtyExpandColumns.Add(new FieldColumn(this, dataField, expandColumnName, isExpand, DrpFieldType.Expand));
		}

		#endregion

		#region 初始化的帮忙函数

		/// <summary>
		/// Every show field of every level becomes a Basic field column.
		/// </summary>
		private void AppendFieldColumns()
		{

			foreach (IList<string> list in ShowFields)
			{
				foreach (string str in list)
				{
					FieldColumns.Add(new FieldColumn(this, str, DrpFieldType.Basic));
				}
			}
		}

		/// <summary>
		/// Throws if any registered field or expand column name has no column in the grid.
		/// </summary>
		private void DoCheckColumns()
		{
			foreach (FieldColumn column in FieldColumns)
			{
				if (column.Column == null)
				{
					throw new InvalidProgramException();
				}
			}
			foreach (FieldColumn qtyExpand in QtyExpandColumns)
			{
				if (qtyExpand.ExpandColumn == null)
				{
					throw new InvalidProgramException();
				}
			}
		}

		/// <summary>
		/// Base fields are the dimension fields followed by the Basic fields. Qty fields are listed
		/// in order of registration and are also totals, so totals are summed and apportioned along
		/// with them.
		/// </summary>
		private void InitializeFieldsList()
		{
			IList<string> baseList = new List<string>();
			IList<string> totalList = new List<string>();
			IList<string> qtyList = new List<string>();
			IList<string> otherList = new List<string>();

			foreach (string item in DrpGridSetting.DimensionFields)
			{
				baseList.Add(item);
			}
			foreach (FieldColumn column in FieldColumns)
			{
				if (column.FieldType == DrpFieldType.Basic)
				{
					baseList.Add(column.NameOrField);
				}
				else if (column.FieldType == DrpFieldType.Other)
				{
					otherList.Add(column.NameOrField);
				}
				else if (column.FieldType == DrpFieldType.Qty)
				{
					// Adding the quantity to both lists is what lets CollectTotal and
					// ApportionTotal treat it as a total.
					qtyList.Add(column.NameOrField);
					totalList.Add(column.NameOrField);
				}
				else if (column.FieldType == DrpFieldType.Total)
				{
					totalList.Add(column.NameOrField);
				}
			}

			baseFields = new ReadOnlyCollection<string>(baseList);
			qtyFields = new ReadOnlyCollection<string>(qtyList);
			totalFields = new ReadOnlyCollection<string>(totalList);
			otherFields = new ReadOnlyCollection<string>(otherList);
		}

		/// <summary>
		/// Dimension must be positive and match the count of dimension fields and of show field
		/// entries; an empty show field list is first filled with one empty entry per dimension.
		/// </summary>
		private void CheckDrpGridSetting(IDrpGridSetting setting)
		{
			if (setting == null)
			{
				throw new InvalidProgramException();
			}
			if (setting.Dimension == 0)
			{
				throw new InvalidProgramException();
			}
			if (setting.DimensionFields == null)
			{
				throw new InvalidProgramException();
			}
			if (setting.DimensionShowFields == null)
			{
				throw new InvalidProgramException();
			}
			if (setting.Dimension != setting.DimensionFields.Count)
			{
				throw new InvalidProgramException();
			}
			if (setting.DimensionShowFields.Count == 0)
			{
				for (int i = 0; i < setting.Dimension; i++)
				{
					setting.DimensionShowFields.Add(string.Empty);
				}
			}
			if (setting.Dimension != setting.DimensionShowFields.Count)
			{
				throw new InvalidProgramException();
			}
		}

		#endregion

		#region 改变数据处理

		/// <summary>
		/// Null yields an empty list. Outside data is pretreated in debug mode and kept in
		/// lastList, and the tree is then flattened to display rows.
		/// </summary>
		private IList DoConvertDataSource(IList dataSource)
		{
			if (dataSource == null)
			{
				return new HashObjectList();
			}
			IList treeList = dataSource;
			if (IsDebuging && !isUsingInternalSouce)
			{
				treeList = PretreatmentDataSource(dataSource);
			}
			// Reloads through InternalDataSource skip this, so lastList keeps the tree it came
			// from.
			if (!isUsingInternalSouce)
			{
				lastList = dataSource;
			}

            return GetConvertDataSource(treeList);
        }
        private IList GetConvertDataSource(IList treeList)
        {
			return GetExpandList(treeList);
        }

		/// <summary>
		/// Walks each tree down to DisplayDimension: DoSetInfo fills each node, DoSetExpandQty
		/// spreads deeper quantities into the display node, and DoInsertRow collects the display
		/// nodes into the result.
		/// </summary>
		private IList GetExpandList(IList treeList)
		{
			IList assistList = new HashObjectList();

			foreach (IHashObject hoTop in treeList)
			{
				DoLayerArgs args = new DoLayerArgs(hoTop, 1, DisplayDimension, assistList, null)
					{
						BeforeNowAction = DoSetInfo,
						AfterNowAction = DoInsertRow,
						HoNow = hoTop
					};
				// Added after DoSetInfo, so a display node has its ID fields copied before its
				// expand values are filled.
				args.BeforeNowAction += DoSetExpandQty;
				DoLayer(args);
			}
			return assistList;
		}

		/// <summary>
		/// Below the top level, copies parent base, ID and Other fields, then the level's show
		/// fields from the cache item with the same ID; a node without one throws.
		/// </summary>
		private void DoSetInfo(DoLayerArgs args)
		{
			if (args.CurrentDimension == 1) return;
			DoCopyBaseFields(args.HoUp, args.HoNow, args.CurrentDimension - 1);
			DoCopyOtherFields(args.HoUp, args.HoNow);
			// 设置会单据显示列的内容
			IHashObject hoCache;
			if (!TryGetCache(GetTypeID(args.HoTop, 1), args.CurrentDimension, args.HoNow, out hoCache))
			{
				throw new InvalidProgramException();
			}
			SetShowField(hoCache, args.HoNow, args.CurrentDimension);
		}

		/// <summary>
		/// Only display-level nodes become grid rows.
		/// </summary>
		private void DoInsertRow(DoLayerArgs args)
		{
			if (args.CurrentDimension != DisplayDimension) return;

			args.AssistList.Add(args.HoNow);
		}

		/// <summary>
		/// For each child, walks to the deepest level with a stack of cache indexes: an index is
		/// pushed on entering a level, the leaf quantities are written under the path, and the
		/// index is popped on leaving.
		/// </summary>
		private void DoSetExpandQty(DoLayerArgs args)
		{
			if (args.CurrentDimension != DisplayDimension) return;
			if (args.Childs == null)
			{
				return;
			}
			IList assistList = new List<int>();
			foreach (IHashObject item in args.Childs)
			{
				DoLayerArgs childArgs = new DoLayerArgs(args.HoNow, args.CurrentDimension + 1, Dimension, assistList, null)
					{
						BeforeNowAction = DoAppendIDIndex,
						AfterNowAction = DoSetExpandDetail,
						HoNow = item
					};
				// Runs after DoSetExpandDetail, so the leaf reads the full path before its own
				// index is removed.
				childArgs.AfterNowAction += DoRemoveIDIndex;
				DoLayer(childArgs);
			}
			return;
		}

		/// <summary>
		/// Pushes the node's cache index for its level onto the shared path.
		/// </summary>
		private void DoAppendIDIndex(DoLayerArgs args)
		{
			args.AssistList.Add(GetTypeIDIndex(args));
		}

		/// <summary>
		/// Pops the last index, undoing DoAppendIDIndex for the same node.
		/// </summary>
		private void DoRemoveIDIndex(DoLayerArgs args)
		{
			args.AssistList.RemoveAt(args.AssistList.Count - 1);
		}

		private int GetTypeIDIndex(DoLayerArgs args)
		{
			int index;
			if (!TryGetTypeIDIndex(GetTypeID(args.HoTop, MainIDField), args.HoNow, args.CurrentDimension, out index))
			{
				throw new InvalidOperationException();
			}
			return index;
		}

		/// <summary>
		/// At the deepest level the path has one index per hidden level; each quantity is written
		/// to the display row under the expand field for that path.
		/// </summary>
		private void DoSetExpandDetail(DoLayerArgs args)
		{
			if (args.CurrentDimension != args.FinishDimension) return;
			foreach (string qtyField in QtyFields)
			{
				string expandField = ExpandFieldWorker.GetField(qtyField, args.AssistList as IList<int>);
				args.HoTop[expandField] = args.HoNow.GetValue<decimal>(qtyField);
			}
		}

		/// <summary>
		/// Copies the show fields of level dim from the cache item into the node.
		/// </summary>
		private void SetShowField(IHashObject cache, IHashObject hoNow, uint dim)
		{
			IList<string> fields = ShowFields[Convert.ToInt32(dim) - 1];
			CopyFields(cache, hoNow, fields);
		}

		/// <summary>
		/// Changes the trees in place: Calc is raised at each deepest node, and totals are summed
		/// up the tree as each subtree completes.
		/// </summary>
		private IList PretreatmentDataSource(IList datasource)
		{
			IList treeList = datasource;
			foreach (IHashObject hoTop in datasource)
			{
				DoLayer(new DoLayerArgs(hoTop, 1, Dimension, treeList, null)
					{
						BeforeNowAction = DoGenerateTotal,
						AfterChildsAction = DoCollectTotal,
						HoNow = hoTop
					});
			}
			return treeList;
		}

		private void DoGenerateTotal(DoLayerArgs args)
		{
			if (args.CurrentDimension != args.FinishDimension) { return; }
			RaiseCalc(CalcType.Total, args.HoTop, args.HoNow);
		}

		/// <summary>
		/// Reads calc once so that a handler removed meanwhile is not called on a null delegate.
		/// </summary>
		private void RaiseCalc(CalcType calcType, IHashObject topData, IHashObject data)
		{
			EventHandler<CalcEventArgs> handler = calc;
			if (handler != null)
			{
				handler(this, new CalcEventArgs(calcType, topData, data));
			}
		}

		/// <summary>
		/// Copies the show fields and ID fields of levels 1..dim from the parent.
		/// </summary>
		private void DoCopyBaseFields(IHashObject up, IHashObject row, uint dim)
		{
			CopyFields(up, row, GetShowFields(dim));
			CopyFields(up, row, GetIDFields(dim));
		}

		private void DoCopyOtherFields(IHashObject up, IHashObject row)
		{
			CopyFields(up, row, otherFields);
		}

		/// <summary>
		/// A missing source field is written as null, so the target always gets the key.
		/// </summary>
		private void CopyField(IHashObject hoSource, IHashObject hoTarget, string field)
		{
			object result;
			if (hoSource.TryGetValue(field, out result))
			{
				hoTarget[field] = result;
			}
			else
				hoTarget[field] = null;
		}

		private void CopyFields(IHashObject hoSource, IHashObject hoTarget, IList<string> fields)
		{
			foreach (string field in fields)
			{
				CopyField(hoSource, hoTarget, field);
			}
		}

		private void DoCollectTotal(DoLayerArgs args)
		{
			HashObjectUtils.CollectTotal(args.Childs, TotalFields, args.HoNow);
		}

		/// <summary>
		/// Above the display level, totals are summed from the children; at or below it, the
		/// parent's totals stay fixed and the difference is given to one child.
		/// </summary>
		private void DoFixedTotal(DoLayerArgs args)
		{
			if (args.CurrentDimension < DisplayDimension)
			{
				HashObjectUtils.CollectTotal(args.Childs, TotalFields, args.HoNow);
			}
			else
				ApportionTotal(args);
		}

		private void ApportionTotal(DoLayerArgs args)
		{
			if (args.CurrentDimension < DisplayDimension)
			{
				return;
			}

			IHashObject hoTemp = new HashObject();
			HashObjectUtils.CollectTotal(args.Childs, TotalFields, hoTemp);
			ApportionTotal(args.HoNow, hoTemp, args.Childs);
		}

		/// <summary>
		/// The child with the largest absolute main quantity takes the difference between the
		/// parent's total and the children's sum. Example: parent total 10, children 3.33, 3.33 and
		/// 3.33 with main quantities 1, 2 and 1 give the second child 3.34.
		/// </summary>
		private void ApportionTotal(IHashObject hoUp, IHashObject hoTemp, IList childs)
		{
			if (childs == null || childs.Count == 0)
			{
				return;
			}

			IHashObject ho = childs[0] as IHashObject;
			string mainField = MainQtyField;

			decimal result = new decimal();
            decimal x;
			foreach (IHashObject item in childs)
			{
				x = System.Math.Abs(item.GetValue<decimal>(mainField));
				if (x > result)
				{
					ho = item;
					result = x;
				}
			}

            decimal y;
			// Adds hoUp minus the summed children for each total field, so the children sum to the
			// parent again.
			foreach (string field in TotalFields)
			{
				y = hoUp.GetValue<decimal>(field) - hoTemp.GetValue<decimal>(field);
				ho[field] = ho.GetValue<decimal>(field) + y;
			}
		}

		/// <summary>
		/// Sums the quantities of the children into the node.
		/// </summary>
		private void DoCollectQty(DoLayerArgs args)
		{
			HashObjectUtils.CollectTotal(args.Childs, QtyFields, args.HoNow);
		}

		/// <summary>
		/// Asks Calc for totals only on nodes below the display level.
		/// </summary>
		private void GenerateTotal(DoLayerArgs args)
		{
			if (args.CurrentDimension > DisplayDimension)
			{
				RaiseCalc(CalcType.Total, args.HoTop, args.HoNow);
			}
		}

		/// <summary>
		/// Reads the children from the node's detail list key. Leaves and nodes at FinishDimension
		/// stop after BeforeNow and AfterNow; other nodes run BeforeChilds, recurse into each child
		/// with this node as parent, then run AfterChilds and AfterNow.
		/// </summary>
		private void DoLayer(DoLayerArgs args)
		{
			if (args.HoNow == null) { return; }
			IList childs = args.HoNow.GetValue<IList>(STR_DetailListField);
			args.Childs = childs;

			InvokeLayerAction(args, args.BeforeNowAction);
			// A node without a detail list is treated as a leaf even above FinishDimension.
			if (childs == null || args.CurrentDimension == args.FinishDimension)
			{
				InvokeLayerAction(args, args.AfterNowAction);
				return;
			}
			InvokeLayerAction(args, args.BeforeChildsAction);
			foreach (IHashObject item in childs)
			{
				// Children share the top node and the assist list, so a stack pushed in one
				// child's BeforeNow must be popped in its AfterNow.
				DoLayer(new DoLayerArgs(args.HoTop, args.CurrentDimension + 1, args.FinishDimension, args.AssistList,
					args.AssistObject, args.BeforeNowAction, args.BeforeChildsAction, args.AfterChildsAction, args.AfterNowAction)
					{
						HoUp = args.HoNow,
						HoNow = item
					});
			}
			InvokeLayerAction(args, args.AfterChildsAction);
			InvokeLayerAction(args, args.AfterNowAction);
		}

		private static void InvokeLayerAction(DoLayerArgs args, DoLayerAction doLayerAction)
		{
			if (doLayerAction != null)
			{
				doLayerAction(args);
			}
		}

		/// <summary>
		/// An empty type ID or a missing entry gives null and false.
		/// </summary>
		private bool TryGetCaches(string typeid, out IList<IList> caches)
		{
			if (string.IsNullOrEmpty(typeid))
			{
				caches = null;
				return false;
			}

			if (Caches.TryGetValue(typeid, out caches))
			{
				return true;
			}
			caches = null;
			return false;
		}

		private bool TryGetCaches(string typeid, out DimCaches caches)
		{
			caches = new DimCaches();
			if (string.IsNullOrEmpty(typeid))
			{
				return false;
			}

			IList<IList> result;
			if (Caches.TryGetValue(typeid, out result))
			{
				caches = GetDimCaches(result);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The list for dimension d is at position d - 2, so dimension 1, or any dimension past the
		/// stored lists, gives false.
		/// </summary>
		private bool TryGetCache(string typeid, uint dimension, out IList cache)
		{
			cache = null;
			IList<IList> caches;
			if (!TryGetCaches(typeid, out caches))
			{
				return false;
			}
			// For example, dimension 3 reads caches[1].
			int index = Convert.ToInt32(dimension - 2);
			if (caches == null || index < 0 || index >= caches.Count)
			{
				return false;
			}
			cache = caches[index];
			return true;
		}

		/// <summary>
		/// Searches the level's cache list for the item whose ID field equals the node's ID.
		/// </summary>
		private bool TryGetCache(string typeid, uint dimension, IHashObject ho, out IHashObject cache)
		{
			cache = null;
			IList list;
			if (!TryGetCache(typeid, dimension, out list))
			{
				return false;
			}
			int index = Convert.ToInt32(dimension - 1);
			string pField = DrpGridSetting.DimensionFields[index];
			string pid = ho.GetValue<string>(pField);
			foreach (IHashObject item in list)
			{
				if (item.GetValue<string>(pField) == pid)
				{
					cache = item;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns false when nowIndex has no row or no main ID; otherwise it widens nowIndex to
		/// the run that shares the main ID and Other fields.
		/// </summary>
		private bool TryGetTreeList(IList list, uint dim, int nowIndex, out int fromIndex, out int toIndex)
		{
			fromIndex = nowIndex;
			toIndex = nowIndex;
		    string typeId;
			if (!TryGetMainID(list, nowIndex, out typeId))
			{
				return false;
			}
			fromIndex = GetIndex(list, nowIndex, typeId, true);
			toIndex = GetIndex(list, nowIndex, typeId, false);
			return true;
		}

		/// <summary>
		/// 获取单据头的范围
		/// </summary>
		/// <param name="list"></param>
		/// <param name="nowIndex"></param>
		/// <param name="nowptypeid"></param>
		/// <param name="isFoward">true: 是向前走直到失败的位置 false: 是向后走直到失败的位置</param>
		/// <returns></returns>
		private int GetIndex(IList list, int nowIndex, string nowptypeid, bool isFoward)
		{
			// A row matches when its main ID equals nowptypeid and its Other fields equal those of
			// the row at nowIndex.
			RowCompare method = delegate(IHashObject hoA, IHashObject hoB)
			{
				return nowptypeid.Equals(GetTypeID(hoB, DrpGridSetting.DimensionFields[0])) && CheckOtherFieldsSame(hoA, hoB);
			};
			int index = nowIndex;
            string ptypeid = null;
			// Steps backward or forward until a row misses, then steps back once. Example: IDs
			// [A,A,B] from 0 give 0 backward and 1 forward.
			while (TryGetMainID(list, isFoward ? --index : ++index, out ptypeid) && method(list[nowIndex] as IHashObject, list[index] as IHashObject)) { ; }
			return (isFoward) ? index + 1 : index - 1;
		}

		/// <summary>
		/// Rows that share a main ID but differ in an Other field form separate groups.
		/// </summary>
		private bool CheckOtherFieldsSame(IHashObject hoA, IHashObject hoB)
		{
			return HashObjectUtils.CheckFieldsSame(hoA, hoB, OtherFields);
		}

		private bool TryGetMainID(IList list, int index, out string typeid)
		{
			return TryGetID(list, index, MainIDField, out typeid);
		}

		private string GetTypeID(IHashObject ho, string mainField)
		{
			return ho.GetValue<string>(mainField);
		}

		private string GetTypeID(IHashObject ho, uint dim)
		{
			string field = GetIDField(dim);
			return ho.GetValue<string>(field);
		}

		/// <summary>
		/// The index is the position of the node's ID in its level's cache list; these positions
		/// form the paths in expand field names.
		/// </summary>
		private bool TryGetTypeIDIndex(string mainID, IHashObject hoNow, uint dim, out int index)
		{
			index = 0;
			IList cache;
			if (!TryGetCache(mainID, dim, out cache))
			{
				return false;
			}
			string idField = GetIDField(dim);
			string id = hoNow.GetValue<string>(idField);
			for (int i = 0; i < cache.Count; i++)
			{
				IHashObject ho = cache[i] as IHashObject;
				if (ho.GetValue<string>(idField) == id)
				{
					index = i;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Level dim maps to DimensionFields[dim - 1], so valid levels run from 1 to Dimension.
		/// </summary>
		private string GetIDField(uint dim)
		{
			return DrpGridSetting.DimensionFields[Convert.ToInt32(dim - 1)];
		}

		/// <summary>
		/// Flattens the show fields of levels 1..dim into one list.
		/// </summary>
		private IList<string> GetShowFields(uint dim)
		{
			IList<string> result = new List<string>();
			IList<IList<string>> list = GetShowFields(DrpGridSetting, dim);
			foreach (IList<string> item in list)
			{
				foreach (string str in item)
				{
					result.Add(str);
				}
			}
			return result;
		}

		/// <summary>
		/// The ID fields of levels 1..dim.
		/// </summary>
		private IList<string> GetIDFields(uint dim)
		{
			IList<string> result = new List<string>();
			for (int i = 0; i < dim; i++)
			{
				string id = DrpGridSetting.DimensionFields[i];
				result.Add(id);
			}
			return result;
		}

		/// <summary>
		/// Numbers display rows in walk order: the count goes up on entering each display node, and
		/// every node gets the count current when it finishes. Descendants share their display
		/// row's number, and a parent gets the number of its last display row.
		/// </summary>
		private void UpdateRowNO(IList lastList)
		{
			if (lastList == null) return;
			if (isRowNOUpdated == true) return;
			int rowNO = 0;
			foreach(IHashObject currentParentData in lastList)
			{
				DoLayerArgs doLayerArgs = new DoLayerArgs(currentParentData, 1, Dimension, null, null);
				doLayerArgs.BeforeNowAction = delegate(DoLayerArgs args)
					{
						if (args.CurrentDimension == DisplayDimension) { rowNO++; }
					};
				doLayerArgs.AfterNowAction = delegate(DoLayerArgs args)
					{
						DoSetRowNO(args.HoNow, rowNO);
					};
				DoLayer(doLayerArgs);
			}
		}

		/// <summary>
		/// First refreshes the visibility map from the visible lists. Base info columns bound to
		/// the key then apply it to their sub-columns, other columns take the recorded value, and
		/// columns with a "$" name and an underscore in their data field are left alone.
		/// </summary>
		private void SetColumnVisible()
		{
			SetColumnsVisible();
			IList<XWBaseInfoColumn> list = new List<XWBaseInfoColumn>();
			IList<Column> list2 = new List<Column>();
			IHashObject hoTemp = new HashObject();
			foreach (KeyValuePair<string, bool> cell in this.columnVisible)
			{
				Column column = FindColumn(cell.Key);
				if (column == null) { continue; }
				if (column is XWBaseInfoColumn && column.DataField == cell.Key)
				{
					XWBaseInfoColumn item = column as XWBaseInfoColumn;
					list.Add(item);
					continue;
				}

				if (column.DataField == null) continue;

				// Sub-columns of base info columns are handled through their base column.
				if(column.ColumnName.Contains("$") && column.DataField.Contains("_")) continue;

				list2.Add(column);
			}

			SetBaseInfoColumnVisible(list);

			foreach (Column column in list2)
			{
				SetColumnDesignVisible(column.DataField, columnVisible[column.DataField.ToLower()]);
			}
		}

		private void SetBaseInfoColumnVisible(IList<XWBaseInfoColumn> basicColumns)
		{
			if (basicColumns.Count == 0) return;
			foreach (XWBaseInfoColumn column in basicColumns)
			{
				SetBaseInfoColumnVisible(column);
			}
			return;

		}

		/// <summary>
		/// Base info columns are visible only when listed in visibleBaseInfoColumns, and
		/// distributing columns only when listed in visibleDistributingColumns.
		/// </summary>
		private void SetColumnsVisible()
		{
			foreach (Column column in Columns)
			{
				if (column is XWBaseInfoColumn)
				{
					if (visibleBaseInfoColumns.Contains(column.DataField))
						columnVisible[column.DataField.ToLower()] = true;
					else
						columnVisible[column.DataField.ToLower()] = false;
				}
				else if (IsDistributingField(column.DataField))
				{
				    columnVisible[column.DataField.ToLower()] = visibleDistributingColumns.Contains(column.DataField);
				}
			}
		}
        public bool IsDistributingField(string field)
        {
            return IsDistributingField(field, new List<string>());
        }

        /// <summary>
        /// The field must split on '_' into exactly four parts, the first empty and the second
        /// "dtb", such as "_dtb_x_y". With child fields given, the fourth part must also be one of
        /// them.
        /// </summary>
        public bool IsDistributingField(string field, ICollection<string> childFields)
		{
			if(string.IsNullOrEmpty(field))
			{
				return false;
			}

			string[] fieldString=field.Split('_');
            if (fieldString.Length != 4)
            {
                return false;
            }
            else if (!string.IsNullOrEmpty(fieldString[0]) || fieldString[1] != "dtb")
            {
                return false;
            }
            else if (null == childFields || 0 == childFields.Count)
            {
                return true;
            }
            else if (childFields.Contains(fieldString[3]))
            {
                return true;
            }
            return false;
		}

		/// <summary>
		/// Every "ColumnName$field" sub-column takes the base column's recorded visibility, or
		/// false if none is recorded.
		/// </summary>
		private void SetBaseInfoColumnVisible(XWBaseInfoColumn xwColumn)
		{
			string columnName = string.Empty;
			bool visible;

            string[] displayFields = xwColumn.DisplayFields.Split(',');
			foreach (string item in displayFields)
			{
				columnName = string.Format("{0}${1}", xwColumn.ColumnName, item);
			    columnVisible.TryGetValue(xwColumn.DataField.ToLower(), out visible);
				SetColumnDesignVisible(columnName, visible);
			}
		}

		private void SetColumnDesignVisible(string columnName, bool isVisible)
		{
			Column column = FindColumn(columnName);
			if (column == null) return;
			SetColumnDesignVisible(column, isVisible);
		}

		private void SetColumnDesignVisible(Column column, bool isVisible)
		{
			column.IsVisible = isVisible;
			column.DesignVisible = isVisible;
		}
		#endregion

		#region 帮助方法

		/// <summary>
		/// Fails for an index out of range, an item that is not a hash object, or an empty ID.
		/// </summary>
		private static bool TryGetID(IList list, int index, string field, out string id)
		{
			id = string.Empty;
			if (index < 0)
			{
				return false;
			}
			if(index >= list.Count)
			{
				return false;
			}
			IHashObject hoItem = list[index] as IHashObject;
			if (hoItem == null)
			{
				return false;
			}
			id = hoItem.GetValue<string>(field);
			if (string.IsNullOrEmpty(id))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Walks backward to from or forward to to while rows keep the same field value, returning
		/// the last index that still matched; backward from index 0 returns 0 at once.
		/// </summary>
		private static int GetFieldSameIndex(IList list, int from, int to, int nowIndex, string field, bool isFoward)
		{
			int index = nowIndex;
			if (isFoward && nowIndex == 0)
			{
				return 0;
			}
			while (isFoward ? --index >= from : ++index <= to)
			{
				if (!HashObjectUtils.CheckFieldSame(list[nowIndex] as IHashObject, list[index] as IHashObject, field))
				{
					break;
				}
			}
			return isFoward ? index + 1 : index - 1;
		}

		private static IList<IList<string>> GetShowFields(IDrpGridSetting DrpGridSetting)
		{
			return GetShowFields(DrpGridSetting, DrpGridSetting.Dimension);
		}

		/// <summary>
		/// Splits each level's show field string on commas and drops empty parts; for example,
		/// "a,,b" gives [a,b] and an empty string gives an empty list.
		/// </summary>
		private static IList<IList<string>> GetShowFields(IDrpGridSetting DrpGridSetting, uint dimension)
		{
			IList<IList<string>> result = new List<IList<string>>();
			for (int i = 0; i < dimension; i++)
			{
				IList<string> list = new List<string>();
				string showField = DrpGridSetting.DimensionShowFields[i];
				string[] fields = showField.Split(new char[]{','});
				foreach (string str in fields)
				{
					if (string.IsNullOrEmpty(str))
					{
						continue;
					}
					list.Add(str);
				}
				result.Add(list);
			}
			return result;
		}


		private void DoSetRowNO(IHashObject rowData, int rowNO)
		{
			rowData[STR_RowNOField] = rowNO;
		}
		/// <summary>
		/// Gives the node the row number of the top node of the walk.
		/// </summary>
		private void DoSetRowNO(DoLayerArgs args)
		{
			args.HoNow[STR_RowNOField] = args.HoTop[STR_RowNOField];
		}



		private int DoGetRowNO(IHashObject ho)
		{
			return ho.GetValue<int>(STR_RowNOField);
		}
		#endregion

        #region  add new

        /// <summary>
        /// Tells whether hoB belongs to the same group as hoA.
        /// </summary>
        private delegate bool RowCompare(IHashObject hoA, IHashObject hoB);

        /// <summary>
        /// Returns the stored map only at display dimension 2 in pager mode; in every other case it
        /// returns a new empty map.
        /// </summary>
        public IDictionary<string, string> ExpandColumns
        {
            get
            {
                if (DisplayDimension != Convert.ToUInt32(2))
                {
                    return new Dictionary<string, string>();
                }
                if (HasPager)
                {
                    return this._ExpandColumns;
                }
                return new Dictionary<string, string>();
            }
            set
            {
                this._ExpandColumns = value;
            }
        }

        private IDictionary<string, string> GetValidExpandColumns(IDictionary<string,string> dict)
        {
            IDictionary<string, string> filterDict = new Dictionary<string, string>();
            foreach (var item in dict)
            {
                Column column = this.Columns[item.Value];
                if (column == null)
                {
                    continue;
                }
                if (!GetParentColumnDesignVisible(column))
                {
                    continue;
                }
                filterDict.Add(item);
            }
            return filterDict;
        }

        private bool GetParentColumnDesignVisible(Column column)
        {
            if (column == null)
            {
                return false;
            }
            while (column.Parent != null)
            {
                column = column.Parent;
            }
            
            bool result = column.DesignVisible;
            return result;
        }

        /// <summary>
        /// Null unless the display dimension is 2. Pager mode reads the size lists from the query
        /// state; bill mode calls SaveData and reads sizes per goods ID from the cache worker.
        /// </summary>
        public IDictionary<string, IList<string>> PtypeSizeListDict
        {
            get 
            {
                if (DisplayDimension != Convert.ToUInt32(2))
                {
                    return null;
                }
                
                if (HasPager)
                {
                    return this._GetSizeInfoDictFromPager();
                }
                else
                {
                    IDictionary<string, IList<string>> result = this._GetSizeInfoDictFromGrid();
                    return result;
                }
            }
        }

        private IDictionary<string, IList<string>> _GetPtypeSizesList()
        {
            IDictionary<string, IList<string>> result = new Dictionary<string, IList<string>> { };


            var queryState = this.Pager.QueryState as IHashObject;
            if (queryState == null)
                return result;

            var sizeListDict = queryState.GetValue<IDictionary<string, IList<string>>>("PtypeSizeList");

            string ptypeID = null;
            foreach (IHashObject rowHo in this.DataSource)
            {
                ptypeID = rowHo.GetValue<string>("ptypeid");
                if (string.IsNullOrEmpty(ptypeID)) continue;

                if (result.ContainsKey(ptypeID)) continue;

                if (sizeListDict.ContainsKey(ptypeID))
                    result.Add(ptypeID, sizeListDict[ptypeID]);
            }
            return result;
        }

        /// <summary>
        /// Each entry of the query state's "PtypeSizeList" must be an IList, which becomes a list
        /// of strings; a missing query state or entry gives an empty map.
        /// </summary>
        private IDictionary<string, IList<string>> _GetSizeInfoDictFromPager()
        {
            IDictionary<string, IList<string>> result = new Dictionary<string, IList<string>> { };
            if (this.HasPager == false || this.Pager.QueryState == null) { return result; }
            IHashObject queryState = this.Pager.QueryState as IHashObject;
            if (null == queryState) { return result; }
            IHashObject hoPtypeSizeList = queryState.GetValue<IHashObject>("PtypeSizeList");
            if (null == hoPtypeSizeList) { return result; }
            foreach (KeyValuePair<string, object> item in hoPtypeSizeList)
            {
                IList temp = (IList)item.Value;
                result.Add(item.Key, this._GetSizeList(temp));
            }
            return result;
        }

        /// <summary>
        /// SaveData runs here, so pending edits go through DoSaveData; each goods ID is looked up
        /// only once.
        /// </summary>
        private IDictionary<string, IList<string>> _GetSizeInfoDictFromGrid()
        {
            IDictionary<string, IList<string>> result = new Dictionary<string, IList<string>> { };
            string ptypeID;
            IList frontSizeInfoList;
            foreach (IHashObject item in this.SaveData())
            {
                ptypeID = item.GetValue<string>(DressClientSettings.PtypeIdField);
                if (!result.ContainsKey(ptypeID))
                {
                    frontSizeInfoList = this.cacheWorker.GetSizeList(ptypeID);
                    result.Add(ptypeID, this._GetSizeList(frontSizeInfoList));
                }
            }
            return result;
        }

        /// <summary>
        /// Null gives an empty list; every element must be a string, or the cast in the loop
        /// throws.
        /// </summary>
        private IList<string> _GetSizeList(IList sizeInfoList)
        {
            IList<string> result = new List<string> { };
            if (null == sizeInfoList)
            {
                return result;
            }
            foreach (string sizeInfo in sizeInfoList)
            {
                result.Add(sizeInfo);
            }
            return result;
        }

        #endregion
    }
}
