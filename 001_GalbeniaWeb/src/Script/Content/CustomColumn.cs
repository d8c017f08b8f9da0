/*
 * Defines the base for grid columns and the event-argument types their rendering hooks receive. A
 * column joins its grid when its DoTag runs: it looks up the parent GridView and registers itself
 * there. The grid then calls RenderHeader once per visible column, and RenderText once per visible
 * column for each row. During RenderText an optional server handler gets the row data, the current
 * row index and the joined CSS class, and it may replace that class before it is written. The
 * alignment properties record whether they were set explicitly, so unset ones fall back to
 * overridable defaults.
 */
using System;
using Galbenia.Web.Script.UI;

namespace Galbenia.Web.Script.Content {
	/// <summary>
	/// 格式化文本所需信息
	/// </summary>
	public class FormatTextEventArgs : EventArgs {
		private object value;
		private string text;

		internal FormatTextEventArgs(object value) {
			this.value = value;
			// Text starts as the value's string form, or as an empty string for null, so a
			// formatting handler can read Value and overwrite Text.
			text = value != null ? value.ToString() : string.Empty;
		}

		public object Value {
			get { return value; }
		}
		public string Text {
			get { return text; }
			set { text = value; }
		}
	}

	/// <summary>
	/// 渲染所需信息
	/// </summary>
	public class ColumnRenderingEventArgs : EventArgs {
		private object rowData;
		private int rowIndex;
		private string textCssClass;

		internal ColumnRenderingEventArgs(object rowData, int rowIndex, string textCssClass) {
			this.rowData = rowData;
			this.rowIndex = rowIndex;
			this.textCssClass = textCssClass;
		}

		public object RowData {
			get { return rowData; }
		}
		public int RowIndex {
			get { return rowIndex; }
		}
		/// <summary>
		/// text 可能的可能的 element 为 label 或 a;span 或 text 设置 width 无意义
		/// </summary>
		public string TextCssClass {
			get { return textCssClass; }
			set { textCssClass = value; }
		}
	}
	/// <summary>
	/// 使用描述
	/// <p>当 style.width 不足时将撑大列宽，从而可造成总宽度大于 100%</p>
	/// </summary>
	public abstract class CustomColumn : ContentTag {
		protected GridView gridView;//GridView.DoTag 之前会被设置为可用
		private string caption;
		private string width;//可以不设置
		private bool noWrap;//某些列不允许换行
		private string name;
		/// <summary>
		/// These flags are set only by the HeaderAlign and TextAlign setters. While a flag is
		/// false, the default alignment methods decide the output and AssignTo does not copy that
		/// alignment.
		/// </summary>
		private bool headerAlignSetted, textAlignSetted;
		private string hintMenu;
		private HAlign headerAlign = HAlign.Left;
		private HAlign textAlign = HAlign.Left;
		private VAlign textVAlign = VAlign.Middle;
		/// <summary>
		/// Cached position among the visible columns; -1 means it has not been computed yet.
		/// </summary>
		private int visibleIndex = -1;

		protected CustomColumn() {
		}

		internal CustomColumn(GridView gridView) {
			this.gridView = gridView;
		}

		#region 渲染
		public override void DoTag(HtmlTextWriter writer) {
			//不可以改名为 RenderTo(HtmlTextWriter, GridView)，否则无法隐藏其 DoTag
			gridView = GetParent<GridView>();
			// AddColumn appends the column to the grid's collection, so column order follows the
			// order in which the columns' DoTag calls run.
			gridView.AddColumn(this);
		}

		internal void RenderHeader(HtmlTextWriter writer, string headerCssClass) {
			writer.WriteBeginTd();
			// An empty header class falls back to GridViewHeader.
			writer.WriteClassAttribute(string.IsNullOrEmpty(headerCssClass) ? "GridViewHeader" : headerCssClass);
			writer.WriteWidthAttribute(width);
			writer.WriteAlignAttribute(GetHeaderAlign());
			DoRenderHeaderContent(writer);
			writer.WriteEndInlineTag();
		}

		protected virtual void DoRenderHeaderContent(HtmlTextWriter writer) {
			// An empty caption writes a non-breaking space so the header cell still has content.
			writer.WriteText(string.IsNullOrEmpty(caption) ? "&nbsp;" : caption);
		}
		/// <summary>
		/// 只是由 GridView 调用，首个 checkbox.onclick 时应才对服务器端有作用，传 RemoteCall 委托信息和变量引用后
		/// 	rowIndex 若服务器端分表将不顺序
		/// 客户端效果：1.如果只有 checkbox.onclick 才调用，则后续其它 checkbox 不受影响；2.任一 selectByCheckbox 不经服务器则不自动激活选项
		/// 当与客户端配合时最好用客户端编程实现
		/// 客户端如要提供两侧颜色应该很简单
		/// 是否应该把列名也传过去
		/// 当没有添加 checkbox 和 radioButton 列时，确实不用提供服务端支持
		/// 智能化传递参数超出批评时就是坏的
		/// </summary>
		public event ColumnRenderingEventHandler OnServerRendering {
			add { ServerEvents.AddHandler(EventColumnRendering, value); }
			remove { ServerEvents.RemoveHandler(EventColumnRendering, value); }
		}

		internal void RenderText(HtmlTextWriter writer, object rowData, bool renderWidth, string textCssClass) {
			writer.WriteBeginTd();
			//id_col 没有用，text 就是 col，提供多个 class 可以由更细的用途
			//rowTextCssClass 放在 text 之前，使之可以不同时起速度作用
			string cssClass = Galbenia.Web.Html.HtmlUtils.JoinCssClass(textCssClass, CssClass);
			if (HasServerEvents()) {
				ColumnRenderingEventHandler handler = ServerEvents[EventColumnRendering] as ColumnRenderingEventHandler;
				if (handler != null) {
					// The row index comes from the grid, which DoRowRendering advances before each
					// row, so the first data row gets 0.
					ColumnRenderingEventArgs e = new ColumnRenderingEventArgs(rowData, gridView.CurRowIndex, cssClass);
					handler(this, e);
					// Whatever the handler leaves in TextCssClass, including null, is the class
					// that gets written.
					cssClass = e.TextCssClass;
				}
			}
			writer.WriteClassAttribute(cssClass);
			// The grid passes true only for the first data row, and only when it shows no header.
			if (renderWidth)
				//除首行外其它行如有表头的 width 没必要重复输出
				writer.WriteWidthAttribute(Width);
			writer.WriteAlignAttribute(GetTextAlign());
			writer.WriteVAlignAttribute(textVAlign);
			if (noWrap)
				writer.WriteAttribute("nowrap", noWrap);
			Render(writer);
			writer.WriteEndTag();
		}

		protected virtual string GetHeaderAlign() {
			// Example: with HeaderAlign never set this returns "center"; after HeaderAlign =
			// HAlign.Left it returns whatever HAlignToString gives for Left.
			return headerAlignSetted ? HtmlTextWriter.HAlignToString(headerAlign) : GetDefaultHeaderAlign();
		}

		protected string GetTextAlign() {
			return textAlignSetted ? HtmlTextWriter.HAlignToString(textAlign) : GetDefaultTextAlign();
		}

		/// <summary>
		/// style.align 属性
		/// </summary>
		protected virtual string GetDefaultHeaderAlign() {
			return "center";
		}
		/// <summary>
		/// 默认没有输出 style.align 属性
		/// </summary>
		protected virtual string GetDefaultTextAlign() {
			return null;
		}
		#endregion

		#region 属性
		public string Caption {
			get { return caption; }
			set { caption = value; }
		}
		public string Width {
			get { return width; }
			set { width = value; }
		}
		public HAlign HeaderAlign {
			get { return headerAlign; }
			set {
				headerAlign = value;
				headerAlignSetted = true;
			}
		}
		public HAlign TextAlign {
			get { return textAlign; }
			set {
				textAlign = value;
				textAlignSetted = true;
			}
		}
		public VAlign TextVAlign {
			get { return textVAlign; }
			set { textVAlign = value; }
		}
		public bool NoWrap {
			get { return noWrap; }
			set { noWrap = value; }
		}
		public delegate void ColumnRenderingEventHandler(object sender, ColumnRenderingEventArgs e);
		private static readonly object EventColumnRendering = new object();
		internal void SetGridView(GridView gridView) {
			this.gridView = gridView;
		}
		internal int VisibleIndex {
			get {
				if (visibleIndex < 0)
					visibleIndex = gridView.VisibleIndexOf(this);
				return visibleIndex;
			}
		}
		public string Name {
			// Falls back to DataField when no name is set; GridView sends this value to the client
			// as the column name.
			get { return string.IsNullOrEmpty(name) ? DataField : name; }
			set { name = value; }
		}
		public string HintMenu {
			get { return hintMenu; }
			set { hintMenu = value; }
		}
		/// <summary>
		/// 属性继承
		/// </summary>
		/// <remarks>
		/// DataField 将用于解析数据源，Name 将用于客户端，因此 AssignTo 了也无意义
		/// ColumnArray 和 ColumnGroup 为赋值中转
		/// </remarks>
		internal void AssignTo(CustomColumn column) {
			// Alignment is copied only when it was set on the source, so otherwise the target
			// keeps its own defaults. Name, NoWrap, HintMenu and CssClass are not copied.
			column.DataField = DataField;
			column.Caption = Caption;
			column.Width = Width;
			if (headerAlignSetted)
				column.HeaderAlign = HeaderAlign;
			if (textAlignSetted)
				column.TextAlign = TextAlign;
			column.TextVAlign = TextVAlign;
		}
		#endregion
	}
}
