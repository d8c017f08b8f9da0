/*
 * Renders a data grid as an HTML table and describes its visible columns to the client script.
 * Columns register through AddColumn. InitScript walks the visible columns to collect client
 * column names, hint menus and the positions of checkbox, radio, command and row-number columns;
 * radio, command and row-number columns may each appear at most once. Rendering writes the top
 * pager, then a div holding the table built by DoRenderBody, then the bottom pager. For each row,
 * DoRowRendering advances the shared row index and context; the row then writes a tr with key and
 * hidden-column attributes, one cell per visible column, and an optional expandable child after
 * the row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;

namespace Galbenia.Web.Script.Content {

	#region GridView
	/// <summary>
	/// 除非印刷或要求单个数据行高度（对应的）可调时
	/// 最好不定义 style.height.focus 和 HeaderCssClass.style.height.focus
	/// </summary>
	[ChildType(typeof(CustomColumn), TypeName = "GridViewControl")]
	public class GridView : CustomListView {
		public const string ModifyCommand = "Modify";
		public const string DeleteCommand = "Delete";
		private const string cGridView = "GridView";
		private readonly ColumnCollection columns = new ColumnCollection();
		private IList<int> floatHintColumnIndices;
		private IList<int> checkBoxColumnIndices;
		private int radioButtonColumnIndex = -1;
		private int commandColumnIndex = -1;
		private ExpandableColumn expandableColumn;
		private string rowNoColumnTextFormat;
		private bool showHeader;
		private string headerCssClass, textCssClass, evenRowTextCssClass;
		private string onCheckBoxClick, onRadioButtonClick, onColumnCommand;

		#region 渲染
		protected override string GetScriptTypeName() {
			// Read-only grids get no client script type.
			return NeedClientScript ? cGridView : null;
		}

		protected override void InitScript() {
			base.InitScript();
			AddScriptProperty("showHeader", showHeader, false);
			AddScriptProperty("floatHintColumnIndices", floatHintColumnIndices);
			IList<string> columnNames = new List<string>();
			// Only visible columns are counted, so every index sent to the client is a
			// visible-column index.
			int col = 0;
			IDictionary<string, string> hintMenus = null;
			foreach (CustomColumn column in columns) {
				if (column.Visible) {
					//这里必须用 Name，因为这里说的是客户端列名
					columnNames.Add(column.Name);
					if (!string.IsNullOrEmpty(column.HintMenu)) {
						if (hintMenus == null)
							hintMenus = new Dictionary<string, string>();
						// Keyed by the visible index as text. For example, with columns A visible,
						// B hidden, and C visible with a hint menu, the key is "1".
						hintMenus.Add(col.ToString(), column.HintMenu);
					}
					if (column is CheckBoxColumn)
						AddCheckBoxColumnIndex(col);
					else if (column is RadioButtonColumn)
						RadioButtonColumnIndex = col;
					else if (column is CommandColumn)
						CommandColumnIndex = col;
					else if (column is RowNoColumn)
						RowNoColumnTextFormat = ((RowNoColumn)column).TextFormat;
					col++;
				}
			}
			AddScriptProperty("columnNames", (object)columnNames);//不能直接用 ICollection
			AddScriptProperty("checkBoxColumnIndices", checkBoxColumnIndices);
			AddScriptProperty("radioButtonColumnIndex", radioButtonColumnIndex, -1);
			AddScriptProperty("commandColumnIndex", commandColumnIndex, -1);
			//rowNo 是无视客户端自身宿主是哪个 html tag 的
			AddScriptProperty("rowNoColumnTextFormat", rowNoColumnTextFormat);
			AddScriptProperty("hintMenus", hintMenus);
			AddScriptEvent("checkBoxClick", onCheckBoxClick);
			AddScriptEvent("radioButtonClick", onRadioButtonClick);
			AddScriptEvent("columnCommand", onColumnCommand);
		}

		protected override void BeginRender(HtmlTextWriter writer) {
			base.BeginRender(writer);
			// The top pager is written before the div that wraps the table.
			CreateThenRenderTopPagger(writer);
			writer.WriteBeginDiv();
		}

		protected override void EndRender(HtmlTextWriter writer) {
			base.EndRender(writer);
			//必须置最后，因为里面最好不输出脚本
			//而且要先注册分页器脚本
			InvokeBody(writer);
			CreateBottomPagger();
			// The body goes inside the div opened in BeginRender; the following WriteEndTag closes
			// that div before the bottom pager is written.
			DoRenderBody(writer);
			writer.WriteEndTag();
			RenderBottomPagger(writer);
		}

		/// <summary>
		/// GridView/CardView 的 table 标记渲染应在子类
		/// </summary>
		protected override void DoRenderBody(HtmlTextWriter writer) {
			writer.WriteBeginTable();
			writer.WriteTableAttribute(true);
			writer.WriteClassAttribute(string.IsNullOrEmpty(CssClass) ? cGridView : CssClass);
			//如果没有 column 设置自身的 width 也是没有必要的
			if (!string.IsNullOrEmpty(Width))
				writer.WriteWidthAttribute("100%");//无事限与不限，它只是继续相对于哪个容器而已，所以不要提供用户自由指定它
			// This check runs after the table start tag has been written; an empty column
			// collection aborts rendering with a ScriptException.
			if (columns.Count == 0)
				throw new ScriptException("GridView 中至少必须有一列");
			if (showHeader) {//不与 footer 组合
				writer.WriteBeginTHead();
				writer.WriteBeginTr();
				foreach (CustomColumn column in columns) {
					if (column.Visible)
						column.RenderHeader(writer, headerCssClass);
				}
				writer.WriteEndTag();
				writer.WriteEndTag();
			}
			// With a pager, this holds only the current page's rows.
			ICollection rows = GetPageDataSource();
			if (rows != null) {//不能只检查 DataSource 是否 == null，因为运行时数据源可能动态删除了部分列
				writer.WriteBeginTBody();
				bool renderWidth = !showHeader;//有表头时让表头自己确定宽度
				bool data = true;//第一条数据
				foreach (object rowData in rows) {
					DoRowRendering(rowData);
					// Width attributes go only on the first data row, and only when there is no
					// header to carry them.
					DoRenderRow(writer, rowData, renderWidth && data);
					if (data)
						data = false;
				}
				writer.WriteEndTag();
			}
			writer.WriteEndTag();
		}

		private void DoRenderRow(HtmlTextWriter writer, object rowData, bool renderWidth) {
			writer.WriteBeginTr();//必须有 tag，因为可能有 pos 属性
			RenderRowDataKeyValue(writer, rowData);//调用 ColumnManager 之前先 _isRow key
			foreach (CustomColumn c in columns) {
				CustomColumn column = c;
				// Hidden columns add attributes to the open tr instead of cells. For example, Name
				// "id" writes the attribute "_id" with the row's text for the column's DataField.
				if (column is HiddenColumn) {
					HiddenColumn hiddenColumn = (HiddenColumn)column;
					string columnName = hiddenColumn.Name;
					if (string.IsNullOrEmpty(columnName))
						throw new ScriptException("HiddenColumn 必须设置 Name 属性");
					writer.WriteAttribute('_' + columnName, ContentTag.GetRowDataText(rowData, hiddenColumn.DataField));
				}
			}
			// Computed after DoRowRendering has advanced the row index, so the alternating classes
			// follow that index.
			string rowTxtCssClass = GetRowCssClass(textCssClass, evenRowTextCssClass);
			int columnCount = 0;
			foreach (CustomColumn c in columns) {
				CustomColumn column = c;
				if (column.Visible) {
					//id_col,id_row 很可能在 DoRenderRowText 中使用
					column.RenderText(writer, rowData, renderWidth, rowTxtCssClass);
					// Counts the visible cells in this row; the total is handed to the expandable
					// column.
					columnCount++;
				}
			}
			writer.WriteEndTag();
			if (expandableColumn != null)
				//以便 r_ toggle 折叠和展开
				//必须放在 tr 标记内，因为在 column 后；这样客户端逻辑删除就是很通用的 r_remove(rowIndex) 而不用懂什么 exp_index
				expandableColumn.RenderChild(writer, rowTxtCssClass, columnCount);
		}

		protected override void DoRenderRow(HtmlTextWriter writer, IHashObject rowData) {
			// Single-row rendering through IListView.RenderRow always writes cell widths.
			DoRenderRow(writer, rowData, true);
		}
		#endregion

		public void AddColumn(CustomColumn column) {
			column.SetGridView(this);
			columns.Add(column);
		}
		internal int VisibleIndexOf(CustomColumn value) {
			// Returns the position among visible columns, or -1 if the column is hidden or absent.
			int col = 0;
			foreach (CustomColumn column in columns) {
				if (column.Visible) {
					if (column == value)
						return col;
					col++;
				}
			}
			return -1;//不应执行到此
		}
		internal void AddFloatHintColumn(CustomColumn column) {
			if (floatHintColumnIndices == null)
				floatHintColumnIndices = new List<int>();
			//注意是可见列序号
			int index = column.VisibleIndex;
			// Duplicates are ignored, so registering the same column twice keeps a single index.
			if (!floatHintColumnIndices.Contains(index))
				floatHintColumnIndices.Add(index);
		}
		private void AddCheckBoxColumnIndex(int index) {
			if (checkBoxColumnIndices == null)
				checkBoxColumnIndices = new List<int>();
			if (!checkBoxColumnIndices.Contains(index))
				checkBoxColumnIndices.Add(index);
		}

		#region RadioButtonColumn
		private int RadioButtonColumnIndex {
			get { return radioButtonColumnIndex; }
			set {
				// Setting the same index again is accepted; only a different index after one has
				// been recorded throws.
				if (radioButtonColumnIndex >= 0 && radioButtonColumnIndex != value)
					throw new ScriptException("只支持一个 RadioButton 列");
				radioButtonColumnIndex = value;
			}
		}
		#endregion

		#region CommandColumn
		private int CommandColumnIndex {
			get { return commandColumnIndex; }
			set {
				if (commandColumnIndex >= 0 && commandColumnIndex != value)
					throw new ScriptException("只支持一个 CommandColumn 列");
				commandColumnIndex = value;
			}
		}
		#endregion

		#region RowNoColumn
		private string RowNoColumnTextFormat {
			get { return rowNoColumnTextFormat; }
			set {
				// Null means no row-number column has been seen yet. A second column with a
				// different format throws; the same format is accepted.
				if (rowNoColumnTextFormat != null && rowNoColumnTextFormat != value)
					throw new ScriptException("只支持一个行号列");
				rowNoColumnTextFormat = value;
			}
		}
		#endregion

		#region ExpandableColumn
		/// <summary>
		/// 带新增行的情况下设置 GridView 的 height 属性是没有实际意义的
		/// </summary>
		/// <remarks>
		/// 变量名一定要区分大小写，不应象 HTML/CSS 那样
		/// </remarks>
		internal ExpandableColumn ExpandableColumn {
			get { return expandableColumn; }
			set { expandableColumn = value; }
		}
		#endregion

		#region 属性
		public bool ShowHeader {
			get { return showHeader; }
			set { showHeader = value; }
		}
		public ColumnCollection Columns {
			get { return columns; }
		}
		/// <summary>
		/// 默认是 GridViewHeader
		/// </summary>
		public string HeaderCssClass {
			get { return headerCssClass; }
			set { headerCssClass = value; }
		}
		/// <summary>
		/// 默认是 GridViewText
		/// </summary>
		public string TextCssClass {
			get { return textCssClass; }
			set { textCssClass = value; }
		}
		/// <summary>
		/// 偶数行背景色等
		/// </summary>
		public string EvenRowTextCssClass {
			get { return evenRowTextCssClass; }
			set { evenRowTextCssClass = value; }
		}
		/// <summary>
		/// 暂时没有多选逻辑支持
		/// onCheckBoxClick="function(rowIndex,columnIndex,value){
		///    this._selectedRowIndex = rowIndex;
		///    this._selectedColumnIndex = columnIndex;
		///    this._selectedValue = value;
		///    alert('Hello '+value);
		/// }
		/// 无 UI 连锁反应
		/// </summary>
		public string OnCheckBoxClick {
			get { return onCheckBoxClick; }
			set { onCheckBoxClick = value; }
		}
		public string OnRadioButtonClick {
			get { return onRadioButtonClick; }
			set { onRadioButtonClick = value; }
		}
		public string OnColumnCommand {
			get { return onColumnCommand; }
			set { onColumnCommand = value; }
		}
		#endregion
	}
	#endregion
}
