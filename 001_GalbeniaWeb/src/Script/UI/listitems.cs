/*
 * Turns the list items of drop-down controls into the arrays and dictionaries that client scripts
 * receive. ListItem tags add themselves to the nearest enclosing ITagWithListItems, such as
 * DropDownColumnBase, which owns the Items collection. At InitScript the column sends either its
 * DataSource, reshaped by ConvertDataSource, or its Items together with the parsed ListItems
 * string from GetScriptItems. It also sends the two field names that pick the value and the text
 * out of each entry. The image variants add a width rule and an imageHeight script property on top
 * of the plain drop-downs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;


namespace Galbenia.Web.Script.UI {
	public sealed class ListItemCollection : List<ListItem> {
		/// <summary>
		/// Fixed key names for entries when no caller-given field names apply; they match the names
		/// of the two fields of _ScriptListItem.
		/// </summary>
		public const string ValueField = "value";
		public const string TextField = "text";

		/// <summary>
		/// 生成一个适合于客户端属性的数据集。
		/// </summary>
		internal static object[] GetScriptItems(ListItemCollection items, string listItems) {
			// The collection items come first, then the parsed string parts, in one array sized
			// for both.
			int n1 = items.Count;
			int n2 = 0;
			string[] parts = null;
			if (!String.IsNullOrEmpty(listItems)) {
				listItems = listItems.Trim();
				// Only the whole string is trimmed, and each part keeps its spaces. Example:
				// "1=One,Two" gives the parts "1=One" and "Two".
				parts = listItems.Split(',');
				n2 = parts.Length;
			}
			object[] scriptItems = new object[n1 + n2];
			for (int i = 0; i < n1; i++) {
				ListItem item = items[i];
				scriptItems[i] = new _ScriptListItem(item.Value, item.Text);
			}
			for (int i = 0; i < n2; i++) {
				string part = parts[i];
				object value;
				string text;
				string[] pair = part.Split('=');
				// A part without '=' takes its index among the parts as its value, not its index
				// in the result: for "1=One,Two" the second part gets value 1 and text "Two".
				if (pair.Length < 2) {
					value = i;
					text = part;
				} else {
					// When a part has more than one '=', only the first two pieces are used, so
					// "a=b=c" gives value "a" and text "b". A value that parses as Int32 is sent
					// as a number, otherwise as the string.
					string valueStr = pair[0];
					int valueInt;
					if (Int32.TryParse(valueStr, out valueInt)) {
						value = valueInt;
					} else {
						value = valueStr;
					}
					text = pair[1];
				}
				scriptItems[n1 + i] = new _ScriptListItem(value, text);
			}
			return scriptItems;
		}

		/// <summary>
		/// 把 ItemSource 转换为数组
		/// </summary>
		internal static object ConvertDataSource(object dataSource, ref string dataValueField, ref string dataTextField) {
			// The type checks run in the order DataTable, IDictionary, ICollection<string>.
			// Anything else is returned unchanged, and its field names are left as given. The ref
			// parameters write the chosen field names back to the caller, which then sends them
			// along with the list.
			if (dataSource is DataTable) {
				// A DataTable needs an explicit value column. The text column falls back to it, so
				// each entry then holds a single key.
				if (String.IsNullOrEmpty(dataValueField)) {
					throw new MissingAttributeException("DataValueField");
				}
				if (String.IsNullOrEmpty(dataTextField)) {
					dataTextField = dataValueField;
				}
				DataTable table = (DataTable)dataSource;
				ArrayList list = new ArrayList(table.Rows.Count);
				foreach (DataRow row in table.Rows) {
					Dictionary<string, object> c = new Dictionary<string, object>();
					c[dataValueField] = row[dataValueField];
					c[dataTextField] = row[dataTextField];
					list.Add(c);
				}
				return list;
			}
			else if (dataSource is IDictionary) {
				// Dictionary keys become string values, and the caller's field names are
				// overwritten with the fixed ones.
				dataValueField = ListItemCollection.ValueField;
				dataTextField = ListItemCollection.TextField;
				IDictionary table = (IDictionary)dataSource;
				ArrayList list = new ArrayList(table.Count);
				foreach (DictionaryEntry row in table) {
					Dictionary<string, object> c = new Dictionary<string, object>();
					c[dataValueField] = row.Key.ToString();
					c[dataTextField] = row.Value;
					list.Add(c);
				}
				return list;
			}
			else if (dataSource is ICollection<string>) {
				dataValueField = ListItemCollection.ValueField;
				dataTextField = ListItemCollection.TextField;
				ICollection<string> table = (ICollection<string>)dataSource;
				ArrayList list = new ArrayList(table.Count);
				int i = 0;
				foreach (string s in table) {
					Dictionary<string, object> c = new Dictionary<string, object>();
					// Each string gets its zero-based position as its value: {"a","b"} becomes
					// {value:0,text:"a"} and {value:1,text:"b"}.
					c[dataValueField] = i;
					c[dataTextField] = s;
					list.Add(c);
					i++;
				}
				return list;
			}
			return dataSource;
		}

		public class _ScriptListItem {
			public object value;
			public string text;

			public _ScriptListItem(object value, string text) {
				this.value = value;
				this.text = text;
			}
		}
	}

	public class ListItem : Tag {
		private string text;
		private object value;
		private bool selected;

		/// <summary>
		/// Text is required, while Value may stay null. Nothing is rendered here; the item only
		/// adds itself to the Items of the nearest ancestor implementing ITagWithListItems, so it
		/// must sit inside such a tag.
		/// </summary>
		public override void DoTag(HtmlTextWriter writer) {
			if (text == null) {
				throw new MissingAttributeException("Text");
			}
			ITagWithListItems carrier = (ITagWithListItems)this.FindAncestorWithType(typeof(ITagWithListItems));
			if (carrier == null) {
				throw new ScriptTagException("This tag must be enclosed inside a ITagWithListItems tag");
			}
			carrier.Items.Add(this);
		}

		public string Text {
			get { return text; }
			set { text = value; }
		}

		public object Value {
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// A null value stays null instead of becoming an empty string.
		/// </summary>
		public string ValueAsString {
			get {
				return value == null ? null : value.ToString();
			}
		}
		public bool Selected {
			get { return selected; }
			set { selected = value; }
		}
	}

	[ChildType(new Type[] { }, TypeName = "ListItem")]
	public class DropDownEdit : DropDownEditBase {
		protected override string GetScriptTypeName() {
			return "DropDownEdit";
		}
	}

	public class ImageDropDownEdit : DropDownEditBase {
        /// <summary>
        /// Goes through the ImageWidth setter, so Width becomes 41.
        /// </summary>
        public ImageDropDownEdit() {
			ImageWidth = 16;
		}

		protected override string GetInputTypeName() {
			return "image";
		}

		protected override void EndRender(HtmlTextWriter writer) {
			// The blank image URL is written as the src attribute before the base rendering ends.
			writer.WriteSrcAttribute(Page.GetGalbeniaWebResourceUrl("skins/blank.gif"));
			base.EndRender(writer);
		}

		protected override string GetScriptTypeName() {
			return "ImageDropDownEdit";
		}

		protected override void InitScript() {
			base.InitScript();
			// Only the height is sent to the script; the width reaches the control through Width.
			AddScriptProperty("imageHeight", imageHeight, 0);
		}

		private int imageWidth;
		public int ImageWidth {
			get { return imageWidth; }
			// Width follows as image width plus 25, so 16 gives 41. Setting Width directly
			// afterwards replaces this value.
			set { imageWidth = value; Width = value + 25; }
		}
		private int imageHeight;
		public int ImageHeight {
			get { return imageHeight; }
			set { imageHeight = value; }
		}
	}

	/// <summary>
	/// <script:dropDownColumn id="idJJJLB" field="poTestInt">
	///     <script:listitem value="1" text="第１个选项"/>
	///     <script:listitem value="2" text="第２个选项"/>
	///     <script:listitem value="255" text="第３个选项"/>
	/// </script:dropDownColumn>
	/// </summary>
    public class DropDownColumnBase : Column, ITagWithListItems {
        public DropDownColumnBase() {
		}

		private ListItemCollection items = new ListItemCollection();
		private object dataSource;
		private string dataValueField;
		private string dataTextField;
		private DropDownStyle dropDownStyle = DropDownStyle.DropDown;
		private string listItems, onDropDown;

		/// <summary>
		/// A DataSource takes precedence, and Items and ListItems are then not sent. Without one,
		/// the field names are reset to "value" and "text" to match the entries GetScriptItems
		/// builds, which replaces any DataValueField or DataTextField set earlier.
		/// </summary>
		protected override void InitScript() {
			base.InitScript();
			if (dataSource != null) {
				AddScriptProperty("items", ListItemCollection.ConvertDataSource(dataSource, ref dataValueField, ref dataTextField));
			} else {
				dataValueField = ListItemCollection.ValueField;
				dataTextField = ListItemCollection.TextField;
				AddScriptProperty("items", ListItemCollection.GetScriptItems(items, listItems));
			}
			// Sent after the items, because ConvertDataSource may have changed both names through
			// its ref parameters.
			AddScriptProperty("dataValueField", dataValueField);
			AddScriptProperty("dataTextField", dataTextField);
			AddScriptProperty("dropDownStyle", dropDownStyle, DropDownStyle.DropDown);
			AddScriptEvent("dropDown", onDropDown);
			AddScriptProperty("defaultValue", defaultValue);
		}

		public ListItemCollection Items {
			get {
				return items;
			}
		}

		/// <summary>
		/// 定义列表项列表。用 ListItemCollection 或 ListItem 都可以。
		/// 格式是 value1=text1,value2=text2,text3。value 与 text 之间可以不空格。
		/// 如果列表项的内容中本身有逗号。可以用 ListItem 来获得较为准确的控制。
		/// </summary>
		public string ListItems {
			get { return listItems; }
			set { listItems = value; }
		}

		/// <summary>
		/// 设置列表项来源。可以是 DataTable、字符串集、键值对集等类型。
		/// </summary>
		public object DataSource {
			get { return dataSource; }
			set { dataSource = value; }
		}

		/// <summary>
		/// 设置值字段的名称。缺省为：
		/// DataTable: 必须指定；
		/// ICollection&lt;string&gt;: "value"；
		/// IDictionary: "value"。
		/// </summary>
		public string DataValueField {
			get { return dataValueField; }
			set { dataValueField = value; }
		}

		/// <summary>
		/// 设置 text 字段的名称。缺省为：
		/// DataTable: value 值；
		/// ICollection&lt;string&gt;: "text"；
		/// IDictionary: "text"。
		/// </summary>
		public string DataTextField {
			get { return dataTextField; }
			set { dataTextField = value; }
		}

		public DropDownStyle DropDownStyle {
			get {
				return this.dropDownStyle;
			}
			set {
				this.dropDownStyle = value;
			}
		}

		public string OnDropDown { // 2008.12.25
			get { return onDropDown; }
			set { onDropDown = value; }
		}

		private object defaultValue; // 2012.12.07，客户端要求的设计
		public object DefaultValue {
			get { return defaultValue; }
			set { defaultValue = value; }
		}
	}

	/// <summary>
	/// 产生对应于 script.ui.DropDownColumn 对象的 HTML 标记。
	/// </summary>
	[ChildType(new Type[] { }, TypeName = "ListItem")]
	public class DropDownColumn : DropDownColumnBase {
        public DropDownColumn() {
		}

		protected override string GetScriptTypeName() {
			return "DropDownColumn";
		}
	}
	
	public class ImageDropDownColumn : DropDownColumnBase {
        public ImageDropDownColumn() {
			// The setter adds 26, so Width becomes 42.
			ImageWidth = 16;
		}
		protected override string GetScriptTypeName() {
			return "ImageDropDownColumn";
		}
		protected override void InitScript() {
			base.InitScript();
			AddScriptProperty("imageHeight", imageHeight, 0);
		}
		private int imageWidth;
		public int ImageWidth {
			get { return imageWidth; }
			set { imageWidth = value; Width = value + 26; }
		}
		private int imageHeight;
		public int ImageHeight {
			get { return imageHeight; }
			set { imageHeight = value; }
		}
	}
}
