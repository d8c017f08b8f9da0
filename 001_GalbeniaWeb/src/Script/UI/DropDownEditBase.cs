/*
 * DropDownEditBase is the base for drop-down editors that carry a list of choices. The choices
 * come from DataSource, or otherwise from the Items collection together with the ListItems string.
 * InitScript turns them into a client items array, settles which field names hold the value and
 * the text, and sends the selection, row count, style, value type and the dropDown handler.
 * EndRender processes the tag body after the base end, so child content is handled once the
 * control's own markup is written.
 */
namespace Galbenia.Web.Script.UI
{

    /// <summary>
    /// Summary description for DropDownEditBase.
    /// </summary>
    public class DropDownEditBase : ButtonEditBase, ITagWithListItems
    {
        /// <summary>
        /// Created with the control and exposed read-only, so callers fill it rather than replace
        /// it.
        /// </summary>
        private ListItemCollection items = new ListItemCollection();
        /// <summary>
        /// -1 means nothing is selected.
        /// </summary>
        private int selectedIndex = -1;
        private int dropDownRows = 10;
        private DropDownStyle dropDownStyle = DropDownStyle.DropDown;
        private object dataSource;
        private string listItems;
        private string dataValueField;
        private string dataTextField;
        private string onDropDown;
        private object value;
        private ValueType valueType = ValueType.Default;

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);

            InvokeBody(writer);

        }

        protected override void InitScript()
        {
            base.InitScript();

            // A data source takes priority; in that case Items and ListItems are ignored. The
            // field names are passed by ref, so the conversion can replace them before they are
            // sent.
            if (dataSource != null)
            {
                AddScriptProperty("items", ListItemCollection.ConvertDataSource(dataSource, ref dataValueField, ref dataTextField));
            }
            else
            {
                // Items and the ListItems string are merged into one array.
                object[] scriptItems = ListItemCollection.GetScriptItems(items, listItems);
                // Items built this way always use "value" and "text", which overrides any
                // DataValueField and DataTextField the caller set. With no items, the caller's
                // names are kept.
                if (scriptItems.Length > 0)
                {
                    dataValueField = "value";
                    dataTextField = "text";
                }
                AddScriptProperty("items", scriptItems);
            }
            // The field names are sent after the branch above, so the client gets the settled
            // names.
            AddScriptProperty("dataValueField", dataValueField);
            AddScriptProperty("dataTextField", dataTextField);
            
            AddScriptProperty("selectedIndex", SelectedIndex, -1);
            AddScriptProperty("value", value);
            
            // Each default here matches its field initializer: 10 rows and the DropDown style.
            AddScriptProperty("dropDownRows", dropDownRows, 10);
            AddScriptProperty("dropDownStyle", dropDownStyle, DropDownStyle.DropDown);
            AddScriptEvent("dropDown", onDropDown);
            AddScriptProperty("valueType", valueType, ValueType.Default);
        }
        

        /// <summary>
        /// 获取选项列表
        /// </summary>
        public ListItemCollection Items
        {
            get { return items; }
        }

        /// <summary>
        /// 获取和设置 SelectedIndex，指定选项列表中被选中的选项的索引。索引值从 0 起算。小于 0 表示没有任何一项被选中
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; }
        }

        /// <summary>
        /// 获取和设置 Value，指定当前选中的选项的值
        /// </summary>
        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// 获取和设置 DataSource，数据源
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        /// <summary>
        /// 获取和设置 ListItems，从一段字符串获取选项
        /// </summary>
        public string ListItems
        {
            get { return listItems; }
            set { listItems = value; }
        }

        /// <summary>
        /// 获取和设置 DataValueField，数据源的值字段名
        /// </summary>
        public string DataValueField
        {
            get { return dataValueField; }
            set { dataValueField = value; }
        }

        /// <summary>
        /// 获取和设置 DataTextField，数据源的文本字段名
        /// </summary>
        public string DataTextField
        {
            get { return dataTextField; }
            set { dataTextField = value; }
        }

        /// <summary>
        /// 获取和设置 DropDownRows，下拉选项列表显示的行数
        /// </summary>
        public int DropDownRows
        {
            get { return dropDownRows; }
            set { dropDownRows = value; }
        }

        /// <summary>
        /// 获取和设置 DropDownStyle，
        /// </summary>
        public DropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set { dropDownStyle = value; }
        }

        /// <summary>
        /// 下拉选项列表显示前发生的事件
        /// </summary>
        public string OnDropDown
        {
            get { return onDropDown; }
            set { onDropDown = value; }
        }

        /// <summary>
        /// 确定当前控件的值的类型，可避免类型转换错误
        /// </summary>
        public ValueType ValueType
        {
            get { return valueType; }
            set { valueType = value; }
        }
    }
}
