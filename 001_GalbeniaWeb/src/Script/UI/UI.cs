/*
 * Defines base classes for content controls that are embedded in other controls. LiteralControl
 * writes no wrapping markup and registers no init script of its own. ContentTag adds a CSS class
 * and style, rendering that only happens when the tag is visible, and lookup of the current row's
 * values. Row values come from the nearest ancestor that implements IRowContainer, found by
 * walking the parents once and then cached. They are read from a DataRow, from an IDictionary, or
 * from a public property by name. Inside a layout group, a ContentTag is added as an item instead
 * of being rendered at once.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Html;
using Galbenia.Web.Script.UI;

namespace Galbenia.Web.Script.UI {
	/// <summary>
	/// 这些控件是 Content 包内其它控件所需的，不应予以直接显示
	/// </summary>
	public abstract class LiteralControl : Control {
		protected override void BeginRender(HtmlTextWriter writer) {
		}
		protected override void EndRender(HtmlTextWriter writer) {
		}
		///<summary>
		///调用者不应调用 Parenet.RegisterInitScript，而应调用 Parent.DoTag
		///如果在 Parenet.RegisterInitScript 之前调用子项的 RegisterInitScript，那么子项的脚本将写在父项之前
		///因为每个项都写内部（begin， 和 end 是空的），所以不能置前
		/// </summary>
		public override void RegisterInitScript(HtmlTextWriter writer) {
		}
	}
}

namespace Galbenia.Web.Script.Content {
	/// <summary>
	/// 各种应用控件的抽像
	/// </summary>
	public abstract class ContentTag : LiteralControl, IWebControl {
		private string cssClass;
		private CssStyleCollection style;
		private IRowContainer rowContainer;

		#region IWebControl
		/// <summary>
		/// These explicit members return neutral values: no label, client ID, access key, label
		/// click or hint.
		/// </summary>
		bool IWebControl.ShowLabel {
			get { return false; }
		}

		string IWebControl.ClientID {
			get { return null; }
		}

		char IWebControl.AccessKey {
			get { return '\0'; }
		}

		string IWebControl.OnLabelClick {
			get { return null; }
		}

		string IWebControl.LabelHint {
			get { return null; }
		}
		#endregion

		#region 渲染
		protected abstract void DoRender(HtmlTextWriter writer);

		public override void DoTag(HtmlTextWriter writer) {
			//和 LiteralControl 有点不同的是，只有在被 layout 包含的情况下才使用 DoEmbedTag
			if (Parent is ILayoutGroup)
				((ILayoutGroup)Parent).AddItem("", this);
			else
				base.DoTag(writer);
		}

		protected override void Render(HtmlTextWriter writer) {
			//容器可能因为没有 display 的 items 而被隐藏，但不应当影响本 item
			if (Visible)
				DoRender(writer);
		}

		public static object GetRowDataValue(object rowData, string dataField) {
			if (rowData == null || string.IsNullOrEmpty(dataField))
				return null;//编辑多选行的新插入行 rowData == null
			if (rowData is System.Data.DataRow)
				return ((System.Data.DataRow)rowData)[dataField];
			else if (rowData is System.Collections.IDictionary) {
				System.Collections.IDictionary dictionary = (System.Collections.IDictionary)rowData;
				// A missing dictionary key gives null rather than an exception.
				return dictionary.Contains(dataField) ? dictionary[dataField] : null;
			} else {
				// Other objects are read through a public instance property of that name; a
				// missing property gives null.
				System.Reflection.PropertyInfo pi = rowData.GetType().GetProperty(dataField, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
				return pi != null ? pi.GetValue(rowData, null) : null;
			}
		}

		protected object RowData {
			get {
				// The container is looked up once and reused for later rows.
				if (rowContainer == null)
					rowContainer = GetRowContainer(this);
				return rowContainer.CurRowData;
			}
		}

		internal static IRowContainer GetRowContainer(ITag tag) {
			IRowContainer rowContainer = null;
			// The nearest ancestor wins; reaching the root without finding one throws a
			// ScriptException.
			for (ITag parent = tag.Parent; parent != null; parent = parent.Parent) {
				if (parent is IRowContainer) {
					rowContainer = (IRowContainer)parent;
					break;
				}
			}
			if (rowContainer == null)
				throw new ScriptException(tag.GetType().Name + " 找不到 IRowContainer");
			return rowContainer;
		}

		/// <summary>
		/// control 值是从父项中取得
		/// </summary>
		protected object GetRowDataValue() {
			return GetRowDataValue(DataField);
		}

		/// <summary>
		/// DataField 可能是实体属性名或 row["columnName"]
		/// </summary>
		protected object GetRowDataValue(string dataField) {
			return GetRowDataValue(RowData, dataField);
		}

		protected virtual string GetRowDataText() {
			return this.GetRowDataText(DataField);
		}
		protected string GetRowDataText(string dataField) {
			return GetRowDataText(RowData, dataField);
		}
		public static string GetRowDataText(object rowData, string dataField) {
			object value = ContentTag.GetRowDataValue(rowData, dataField);
			// Null values become an empty string.
			return value != null ? value.ToString() : string.Empty;
		}

		protected string GetDataText(string staticValue, string dataField) {
			// A non-empty static value takes precedence over the row's field.
			return !string.IsNullOrEmpty(staticValue) ? staticValue : GetRowDataText(dataField);
		}
		#endregion

		#region 呈现 Render
		protected CssStyleCollection Style {
			get {
				// Created on first access, so reading CssStyle or Hidden also creates it.
				if (style == null)
					style = new CssStyleCollection();
				return style;
			}
		}
		#endregion

		#region 属性
		public string CssClass {
			get { return cssClass; }
			set { cssClass = value; }
		}
		public string CssStyle {
			get { return Style.AdditionalValue; }
			set { Style.AdditionalValue = value; }
		}
		/// <summary>
		/// 在客户端也可实现影响布局
		/// </summary>
		public bool Hidden {
			get { return Style.Hidden; }
			set { Style.Hidden = value; }
		}
		#endregion
	}
}
