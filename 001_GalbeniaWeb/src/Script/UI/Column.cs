/*
 * Column represents one grid column or band (a column with child columns) declared by a <Column>
 * tag inside a <Grid> tag. DoTag attaches each column to its grid, builds the band tree with
 * levels and registers the column with the grid before processing its body. Render then draws the
 * header cell, with row and column spans worked out from that tree, and InitScript sends the
 * column's settings to the client. The Real* properties ask the grid for the values actually in
 * effect, keyed by Name, so the grid must be set first, either by DoTag, the internal constructor
 * or SetGrid.
 */
using System;
using System.Web.UI;
using Galbenia.Common;
using Galbenia.Web.Validation;
using Galbenia.Web.Validation.Validators;

namespace Galbenia.Web.Script.UI
{
	/// <summary>
	/// 表示表格控件的列。
	/// </summary>
	[ChildType(new Type[] { }, TypeName = "Column")]
	public class Column : ScriptControl
	{
		/// <summary>
		/// 构造函数。
		/// </summary>
		public Column()
		{
		}

		// Sets the grid directly, for columns built in code instead of by DoTag.
		internal Column(Grid grid)
		{
			this.grid = grid;
		}

		/// <summary>
		/// 生成客户端初始化代码
		/// </summary>
		/// <param name="writer"></param>
		public override void DoTag(HtmlTextWriter writer)
		{
			// A column may only sit directly inside a Grid or inside another Column; anything else
			// is rejected.
			if (parent == null || !(parent is Grid || parent is Column))
				throw new ScriptTagException("请把 <Column> 标签放到 <Grid> 标签内");

			// A nested column joins its parent's children, shares its parent's grid and sits one
			// level lower. The grid is told the deepest level so leaf row spans can be worked out
			// later; for example, a top band at level 1 with a child gives SetMaxLevel(2).
			if (parent is Column) 
			{
				Column parentColumn = (Column)parent;
				parentColumn.AddChild(this);
				this.grid = parentColumn.Grid;
				this.level = parentColumn.Level + 1;
				grid.SetMaxLevel(this.level);
			}
			else
			{
				// A column directly under the grid is at level 1.
				grid = (Grid) parent;
				level = 1;
			}
			// Each column, band or leaf, is registered before its body runs, so a band is always
			// added to the grid ahead of its children.
			grid.AddColumn(this);
			// The body runs last so nested Column tags find this column's grid and level already
			// set.
			InvokeBody(writer);
		}

		internal int Level
		{
			get { return level; }
		}

		internal Grid Grid
		{
			get { return grid; }
		}

		internal bool HasChildren
		{
			get { return children != null && children.Count > 0; }
		}

        internal bool HasName
        {
            get { return !string.IsNullOrEmpty(name); }
        }

		internal ColumnCollection Children
		{
			get { return children; }
		}

		// Counts visible leaf columns below this one, descending through visible bands. A hidden
		// band hides its whole subtree. For example, a visible leaf, a hidden leaf and a visible
		// band holding two visible leaves give 1 + 0 + 2 = 3.
		internal int RealVisibleChildCount
		{
			get 
			{
				int count = 0;
				if (children != null)
				{
					foreach (Column c in children)
					{
						if (c.RealVisible)
						{
							if (!c.HasChildren) 
							{
								count ++;
							}
							else 
							{
								count += c.RealVisibleChildCount;
							}
						}
					}
				}
				return count;
			}
		}

		// Sent to the client as bandIndex; -1 is the unset value.
		internal int BandIndex
		{
			get { return bandIndex; }
			set { bandIndex = value;}
		}

		internal void AddChild(Column column)
		{
			if (children == null)
				children = new ColumnCollection();
			children.Add(column);
		}

		// Used to build the header cell id; the initial -1 means no id is written.
		internal int Index
		{
			get { return index; }
			set { index = value; }
		}


		// Opens the header cell and writes its attributes; the content and closing tag come from
		// the other two helpers. A span attribute is written only when it is greater than 1.
		private static void DoBeginRenderHeader(HtmlTextWriter writer, string id, bool visible, 
			int width, string align, int rowSpan, int colSpan)
		{
			writer.WriteBeginTd();
			writer.WriteIdAttribute(id);
			writer.WriteClassAttribute("GridHeaderCaption");
			writer.WriteVisibleAttribute(visible);
			writer.WriteStyleAttribute("overflow:hidden;");

			if (rowSpan <= 1 && colSpan <= 1) 
			{
				// overflow:hidden 在部分 IE 下有可能无效，因此在这里加上宽度限制
				writer.WriteWidthAttribute(width);
			}

			writer.WriteAlignAttribute(align);

			if (rowSpan > 1) 
			{
				writer.WriteAttribute("rowspan", rowSpan);
			}

			if (colSpan > 1) 
			{
				writer.WriteAttribute("colspan", colSpan);
			}
		}

		private static void DoEndRenderHeader(HtmlTextWriter writer)
		{
			writer.WriteEndInlineTag();
		}

		// The image is written only when iconSrc is non-empty.
		private static void DoRenderHeaderContent(HtmlTextWriter writer, string caption, string iconSrc, string iconHint)
		{
			writer.WriteBeginInlineTag("div");
			writer.WriteClassAttribute("GridHeaderCaptionText");
			
			// &nbsp; keeps an empty caption cell from collapsing.
			writer.WriteText(string.IsNullOrEmpty(caption) ? "&nbsp;" : caption);
			if (!string.IsNullOrEmpty(iconSrc))
			{
				writer.WriteBeginInlineTag("img");
				writer.WriteSrcAttribute(iconSrc);
				writer.WriteTitleAttribute(iconHint);
				writer.WriteEndInlineTag(false);
			}

			writer.WriteEndInlineTag(false);
		}

		// 用于 FixedGridRect 渲染 Band
		internal static void DoRenderHeader(HtmlTextWriter writer, string id, bool visible, 
			int width, string align, string caption, int rowSpan, int colSpan)
		{
			// Same three steps that Render uses, without an icon, for callers that have no Column
			// instance.
			DoBeginRenderHeader(writer, id, visible, width, align, rowSpan, colSpan);
			DoRenderHeaderContent(writer, caption, null, null);
			DoEndRenderHeader(writer);
		}

		/// <summary>
		/// 生成控件的 HTML 标记
		/// </summary>
		/// <param name="writer"></param>
		protected override void Render(HtmlTextWriter writer)
		{
			bool leaf = !HasChildren;
			// For example, grid ClientID "g1" and index 3 on a leaf give the id "g1_column3"; a
			// band gives "g1_band3".
			string prefix = grid.ClientID + (leaf ? "_column" : "_band");
			string id = index >= 0 ? prefix + index.ToString() : null;
			bool visible = RealVisible;
			// A leaf stretches down to the bottom header row. With MaxLevel 3, a leaf at level 1
			// gets rowSpan 3 and a leaf at level 3 gets 1. Bands always take one row.
			int rowSpan = leaf ? (grid.MaxLevel - level + 1) : 1;
			int colSpan;

			if (leaf) 
			{
				colSpan = 1;
			}
			else 
			{
				// A band spans as many cells as it has visible leaves below it. If it has none,
				// its header is hidden, because no cells are left under it.
				colSpan = RealVisibleChildCount;
				if (colSpan == 0) 
				{
					visible = false;
				}
			}

			DoBeginRenderHeader(writer, id, visible, RealWidth, 
				InternalGetHeaderAlign(), rowSpan, colSpan);

			RenderHeaderContent(writer, RealCaption);

			DoEndRenderHeader(writer);
		}

		/// <summary>
		/// 渲染 Header 部分的内容
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="caption"></param>
		protected virtual void RenderHeaderContent(HtmlTextWriter writer, string caption)
		{
            // Resolved through Page.GetWebResourceUrl only when an icon is set; otherwise no img
            // is written.
            string iconUrl = !string.IsNullOrEmpty(icon) ? this.Page.GetWebResourceUrl(icon) : null;

			DoRenderHeaderContent(writer, caption, iconUrl, iconHint);
		}

		// Lets the grid draw footer content through the overridable RenderFooterContent.
		internal void InternalRenderFooterContent(HtmlTextWriter writer, string text)
		{
			RenderFooterContent(writer, text);
		}

		/// <summary>
		/// 渲染 Footer 部分的内容
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="text"></param>
		protected virtual void RenderFooterContent(HtmlTextWriter writer, string text)
		{
			DoRenderFooterContent(writer, text);
		}

		internal static void DoRenderFooterContent(HtmlTextWriter writer, string text)
		{
			// The align attribute is written before the div opens, so it lands on the tag the
			// caller currently has open.
			writer.WriteAlignAttribute("right");

			writer.WriteBeginInlineTag("div");
			writer.WriteClassAttribute("GridFooterCellText");
			if (!string.IsNullOrEmpty(text))
				writer.WriteText(text);
			writer.WriteEndInlineTag(false);
		}

		// The explicit HeaderAlign wins only after its setter has run. Because the field starts as
		// Left, the flag is what tells an explicit Left apart from an unset value.
		private string InternalGetHeaderAlign()
		{
			return headerAlignSetted ?
				   HtmlTextWriter.HAlignToString(headerAlign) : GetHeaderAlign();
		}

		private string InternalGetTextAlign()
		{
			return textAlignSetted ?
				HtmlTextWriter.HAlignToString(textAlign) : GetTextAlign();
		}
		

		/// <summary>
		/// 虚函数属性，获得 Header 部分的对齐方式
		/// </summary>
		protected virtual string GetHeaderAlign()
		{
			// Bands are centred; leaves use the default from Settings.
			return HasChildren ? "center" : Settings.GridColumnDefaultHeaderAlignCache;
		}

		/// <summary>
		/// 虚函数属性，获得 Text 部分的对齐方式
		/// </summary>
		protected virtual string GetTextAlign()
		{
			// Null means the base column sends no text alignment of its own.
			return null;
		}

		#region protected method
		/// <summary>
		/// 初始化客户端脚本描述对象
		/// </summary>
		protected override void InitScript()
		{
			// Reading Name throws MissingAttributeException when DataField, Caption and Name are
			// all empty, so InitScript fails for such a column.
			AddScriptProperty("name", Name);
			// The design caption falls back to DataField when no caption is given.
			AddScriptProperty("designCaption", !string.IsNullOrEmpty(caption) ? caption : DataField);

			// 报表属性
			AddScriptProperty("reportField", reportField);
			AddScriptProperty("designReportCaption", reportCaption);
			// The nullable field is sent as it is, so an unset value goes out as null, while
			// ReportVisible reports true.
			AddScriptProperty("reportVisible", reportVisible);
			AddScriptProperty("reportShowFooter", reportShowFooter, true); 

			AddScriptProperty("dataField", DataField);
			// DesignWidth throws for a column with children, so it is sent only for leaf
			// columns.
			if (!HasChildren)
				AddScriptProperty("designWidth", DesignWidth, 0);					
			AddScriptProperty("designVisible", Visible, true);					
			AddScriptProperty("readOnly", readOnly, false);
			AddScriptProperty("enabled", enabled, true);

			AddScriptProperty("headerAlign", InternalGetHeaderAlign());	
			AddScriptProperty("textAlign", InternalGetTextAlign());
			AddScriptProperty("dataSize", dataSize, 0);				

			AddScriptProperty("allowSort", allowSort, true);				
			AddScriptProperty("sortOrder", sortOrder, ColumnSortOrder.None);			
			AddScriptProperty("summaryKind", summaryKind, ColumnSummaryKind.None);			
			AddScriptProperty("summaryText", summaryText);
			AddScriptProperty("replaceText", replaceText);
			AddScriptProperty("allowConfig", allowConfig, true);
			AddScriptProperty("allowFilter", allowFilter, true);
			AddScriptProperty("filterType", filterType, DataFilterType.Like);
			AddScriptProperty("tabStop", tabStop, true);

			AddScriptProperty("headerHint", headerHint);

			AddScriptEvent("change", onChange);
            AddScriptEvent("blur", onBlur);
			AddScriptEvent("dblClick", onDblClick);
			AddScriptEvent("getDisplayText", onGetDisplayText);


			AddScriptProperty("bandIndex", bandIndex, -1);
        }

		/// <summary>
		/// 内部方法
		/// </summary>
		/// <param name="writer"></param>
		public override void RegisterInitScript(HtmlTextWriter writer)
		{
			// 空函数
		}

		// A width of 0 or less means the grid's DefaultColumnWidth. Only leaf columns have a
		// design width.
		internal int DesignWidth
		{
			get 
			{
				if (!HasChildren) 
				{
					return width > 0 ? width : grid.DefaultColumnWidth;
				}
				else 
				{
					throw new InvalidOperationException("父列不支持取 DesignWidth");
				}
			}
		}

		/// <summary>
		/// Name 属性不指定时的默认名称
		/// </summary>
		protected internal virtual string GetDefaultName()
		{
			return DataField;
		}
		#endregion

		#region public properties

		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			// Resolution order: the explicit name, then GetDefaultName() (DataField unless
			// overridden), then "column_" plus StringUtils.GetHashCode(caption), otherwise an
			// exception. Name is the key for the grid's visibility, caption and width lookups, so
			// with the caption fallback, editing the caption changes that key.
			get
			{
				string nameStr = name;
				if (string.IsNullOrEmpty(nameStr))
				{
					nameStr = GetDefaultName();
				}
				if (string.IsNullOrEmpty(nameStr))
				{
					if (!string.IsNullOrEmpty(caption))
					{
						// 若极其特殊，则通过使用caption 的hashcode来
						// 作为列的默认名
						nameStr = "column_" + StringUtils.GetHashCode(caption);
					}
					else throw new MissingAttributeException("DataField 或 Caption 或 Name");
				}
				return nameStr;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// 显示的标题
		/// </summary>
		public string Caption
		{
			get
			{
				return caption;
			}
			set
			{
				caption = value;
			}
		}

		/// <summary>
		/// 图标
		/// </summary>
		public string Icon
		{
			get
			{
				return icon;
			}
			set
			{
				icon = value;
			}
		}

		/// <summary>
		/// 图标提示
		/// </summary>
		public string IconHint
		{
			get
			{
				return iconHint;
			}
			set
			{
				iconHint = value;
			}
		}

		/// <summary>
		/// 报表导出时对应的字段名
		/// </summary>
		public string ReportField
		{
			get
			{
				return reportField;
			}
			set
			{
				reportField = value;
			}
		}

		/// <summary>
		/// 报表导出时显示的标题
		/// </summary>
		public string ReportCaption
		{
			get
			{
				return reportCaption;
			}
			set
			{
				reportCaption = value;
			}
		}

		/// <summary>
		/// 报表导出时此列是否可见
		/// </summary>
		public bool ReportVisible
		{
			get
			{
				// An unset value counts as visible.
				return reportVisible.HasValue ? reportVisible.Value : true;
			}
			set
			{
				reportVisible = value;
			}
		}

		/// <summary>
		/// 报表导出时此列统计信息是否需要导出
		/// </summary>
		public bool ReportShowFooter
		{
			get
			{
				return reportShowFooter;
			}
			set
			{
				reportShowFooter = value;
			}
		}

		// The grid decides visibility from Name and the design-time Visible.
		internal bool RealVisible
		{
			get
			{
				return grid.GetColumnVisible(Name, Visible);
			}
		}

		internal String RealCaption
		{
			get
			{
				return grid.GetColumnCaption(Name, this.caption);
			}
		}

		// A leaf asks the grid for its width, starting from DesignWidth. A band sums its visible
		// children recursively; for example, visible leaves of 80 and 120 plus a hidden one give
		// 200.
		internal int RealWidth
		{
			get
			{
				if (!HasChildren) 
				{
					return grid.GetColumnWidth(Name, DesignWidth);
				}
				else 
				{
					int width = 0;
					foreach (Column c in children)
					{
						if (c.RealVisible) 
						{
							width += c.RealWidth;
						}
					}
					return width;
				}
			}
		}


		/// <summary>
		/// 宽度
		/// </summary>
		public int Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		/// <summary>
		/// 启用
		/// </summary>
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		/// <summary>
		/// 只读
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				readOnly = value;
			}
		}

		/// <summary>
		/// 标题水平对齐方式
		/// </summary>
		public HAlign HeaderAlign
		{
			get
			{
				return headerAlign;
			}
			set
			{
				headerAlign = value;
				// Once set, the flag stays set; nothing clears it.
				headerAlignSetted = true;
			}
		}

		/// <summary>
		/// 标题提示
		/// </summary>
		public string HeaderHint
		{
			get
			{
				return headerHint;
			}
			set
			{
				headerHint = value;
			}
		}

		/// <summary>
		/// 文字水平对齐方式
		/// </summary>
		public HAlign TextAlign
		{
			get
			{
				return textAlign;
			}
			set
			{
				textAlign = value;
				textAlignSetted = true;
			}
		}

		/// <summary>
		/// 数据的长度
		/// </summary>
		public int DataSize
		{
			get
			{
				return dataSize;
			}
			set
			{
				dataSize = value;
			}
		}

		/// <summary>
		/// 可排序
		/// </summary>
		public bool AllowSort
		{
			get
			{
				return allowSort;
			}
			set
			{
				allowSort = value;
			}
		}

		/// <summary>
		/// 初始排序次序
		/// </summary>
		public ColumnSortOrder SortOrder
		{
			get
			{
				return sortOrder;
			}
			set
			{
				sortOrder = value;
			}
		}

		/// <summary>
		/// 统计功能
		/// </summary>
		public ColumnSummaryKind SummaryKind
		{
			get
			{
				return summaryKind;
			}
			set
			{
				summaryKind = value;
			}
		}

		/// <summary>
		/// 统计文本内容
		/// </summary>
		public string SummaryText
		{
			get
			{
				return summaryText;
			}
			set
			{
				summaryText = value;
			}
		}

		/// <summary>
		/// 自定义客户端显示的内容
		/// <para>使用字符在客户端呈现时替代文本显示</para>
		/// </summary>
		public string ReplaceText
		{
			get
			{
				return replaceText;
			}

			set
			{
				replaceText = value;
			}
		}

		/// <summary>
		/// 允许用户管理(显示/隐藏/渲染顺序/固定列)此列
		/// </summary>
		public bool AllowConfig
		{
			get
			{
				return allowConfig;
			}
			set
			{
				allowConfig = value;
			}
		}

		/// <summary>
		/// 允许查询
		/// </summary>
		public bool AllowFilter
		{
			get
			{
				return allowFilter;
			}
			set
			{
				allowFilter = value;
			}
		}

		/// <summary>
		/// 查询条件
		/// </summary>
		public DataFilterType FilterType
		{
			get
			{
				return filterType;
			}
			set
			{
				filterType = value;
			}
		}

		/// <summary>
		/// Tab&amp;回车 命中此列
		/// </summary>
		public bool TabStop
		{
			get
			{
				return tabStop;
			}
			set
			{
				tabStop = value;
			}
		}

		/// <summary>
		/// 必填
		/// </summary>
		public bool Required
		{
			get
			{
				return required;
			}
			set
			{
				required = value;
			}
		}

		/// <summary>
		/// 数据变更时发生的事件处理方法
		/// </summary>
		public string OnChange
		{
			get
			{
				return onChange;
			}
			set
			{
				onChange = value;
			}
		}

		/// <summary>
		/// 失去焦点时发生的事件处理方法
		/// </summary>
		public string OnBlur
		{
			get
			{
				return onBlur;
			}
			set
			{
				onBlur = value;
			}
		}

		/// <summary>
		/// 双击时发生的事件处理方法
		/// </summary>
		public string OnDblClick
		{
			get
			{
				return onDblClick;
			}
			set
			{
				onDblClick = value;
			}
		}

		/// <summary>
		/// 渲染客户端行前发生的事件处理方法（用于取得自定义的DisplayText）
		/// </summary>
		public string OnGetDisplayText
		{
			get
			{
				return onGetDisplayText;
			}
			set
			{
				onGetDisplayText = value;
			}
		}
		#endregion
		#region 修饰方法

		internal void SetGrid(Grid grid)
		{
			this.grid = grid;
		}
		
		//增加对该列的验证规则
		internal void CheckAddValidation(ValidationRule gridValidationRule)
		{
			// Adds a not-empty rule under DataField to the grid's validation rule. A required
			// column without a DataField adds nothing.
			if (required && !string.IsNullOrEmpty(DataField))
			{
				gridValidationRule.AddChild(DataField, new NotEmptyAttribute());
			}
		}
		#endregion

		#region private field
		private Grid grid;
		private string name;
		private string caption;
		private string icon;
		private string iconHint;
		private string reportField;
		private string reportCaption;
		// Nullable so that "never set" can be told apart from an explicit false.
		private bool? reportVisible;
		private bool reportShowFooter = true;
		private int width;
		private bool enabled = true;
		private bool readOnly;
		private HAlign headerAlign = HAlign.Left;
		private bool headerAlignSetted;
		private HAlign textAlign = HAlign.Left;
		private bool textAlignSetted;
		private int dataSize;
		private bool allowSort = true;
		private ColumnSortOrder sortOrder = ColumnSortOrder.None;
		private ColumnSummaryKind summaryKind = ColumnSummaryKind.None;
		private string summaryText;
		private string replaceText;
		private bool allowConfig = true;
		private bool allowFilter = true;
		private DataFilterType filterType;
		private bool tabStop = true;
		private string headerHint;
		private bool required;
		private string onChange;
		private string onDblClick;
		private string onGetDisplayText;
		private string onBlur;
		// Stays null until the first AddChild, which HasChildren allows for.
		private ColumnCollection children;
		// Stays 0 until DoTag assigns 1 or the parent's level plus 1.
		private int level;
		private int index = -1;
		private int bandIndex = -1;
		#endregion

	}
}
