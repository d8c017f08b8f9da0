/*
 * Builds a multi-condition query panel from rows of field metadata. It turns what the user enters
 * into a SQL where fragment and a key-value object, and saves or reloads named query schemas
 * through the service proxy. Initialize reads the field rows, either from cached metadata or from
 * the server context, and initQueryPanel passes each row to the nested ControlBuilder.
 * ControlBuilder picks a control by control type or data type, stores it back into the row under
 * "control" and "checkbox", and records it in its item list and dictionaries. FillValue,
 * ClearQueryValue and the three generate methods all walk that same item list, so controls must be
 * built before any values are loaded or read. Callers add behaviour through public delegate fields
 * that fire on load, on schema change, on validation and on query.
 */
namespace CarpaClient.SysUtils
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
	using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using Galbenia.Windows.Controls;
    using CarpaServer.SysUtils.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
    using CheckBox = Galbenia.Windows.Controls.CheckBox;
    using ListItem = Galbenia.Windows.Controls.ListItem;
    using Control = System.Windows.Controls.Control;
    using MessageBox = Galbenia.Windows.Common.MessageBox;


    /// <summary>
    /// “查询条件”窗口动作类——它可以通用化地根据查询字段属性集合，动态创建查询控件，及生成查询字段条件SQL语句
    /// 当然它本身也可以作为窗口使用，当把它作为窗口使用时，通过设置表名获取查询字段属性集合，自动生成查询控件，点击确定按钮时，生成SQL条件语句！
    /// 当然该窗口的出场应该是作为一个多条件查询窗口使用！
    /// </summary>
    public class CommonQueryAction : PageAction<CommonQueryForm, CommonQueryServiceProxy>
    {
        /// <summary>
        /// When not null, its "modulename" entry becomes the window title in Initialize; otherwise
        /// the title comes from the server context or falls back to the default caption.
        /// </summary>
        private HashObject queryModuleMetaData = null;
        /// <summary>
        /// When not null, Initialize builds the controls from these rows instead of the server
        /// context's "query_fields" list.
        /// </summary>
        private HashObjectList queryFieldMetaData = null;
        /// <summary>
        /// Holds the detail list from the last schema chosen in QuerySchema_Change, or an empty
        /// list if the service returned none.
        /// </summary>
        private IList queryData = null;
        /// <summary>
        /// The most recent value list passed to LoadValue(IList).
        /// </summary>
        private IList _defValList;
        
        /// <summary>
        /// Owns every control built for this window. Initialize resets it first, and the fill,
        /// clear and generate methods all read its item list afterwards.
        /// </summary>
        private ControlBuilder _controlBuilder = new ControlBuilder();
        private string _userId;

        /// <summary>
        /// Largest label width found by initQueryPanel, measured as the label's UTF-8 byte count
        /// divided by four.
        /// </summary>
        private int _lableMaxBytes = 0;
        /// <summary>
        /// Nothing in this class reassigns it, so GenerateHashObject skips every item whose include
        /// checkbox is unchecked, after recording that item's checked state.
        /// </summary>
        private bool _isGenerateValue = true;

        /// <summary>
        /// 设置是否需要 “文本“ 后缀
        /// </summary>
        /// <remarks>删除文本后缀目的:为了解决Excel中直接复制列标题数据,粘贴到查询窗口中可以直接显示</remarks>
        public bool RequireTcText
        {
            // The value lives in PageParams rather than in a field. The unboxing cast requires the
            // key to hold a bool, which the three-argument constructor sets.
            get { return (bool)this.PageParams["require_tc_text"]; }
            set { this.PageParams["require_tc_text"] = value; }
        }

        /// <summary>
        /// 类被加载时，初始化静态数据
        /// </summary>
        /// <param name="moduleId">查询模块模块Id</param>
        public CommonQueryAction(int moduleId,  bool addDynamicProp, bool requireTcText)
        {
            // Writes the module id and both flags into PageParams, where the matching property
            // getters read them back.
            this.QueryModuleId = moduleId;
            this.AddDynamicProp = addDynamicProp;
            this.RequireTcText = requireTcText;

            this.Form.Ok += new EventHandler<CancelEventArgs>(this.Form_Ok);
        }

        /// <summary>
        /// 类被加载时，初始化静态数据
        /// </summary>
        /// <param name="moduleId">查询模块模块Id</param>
        public CommonQueryAction(int moduleId)
            : this(moduleId, false, false)
        {
        }

        /// <summary>
        /// 表格面板容器（Normal模式下为 null）
        /// </summary>
        internal VBlock FormContainer { set; get; }

        /// <summary>
        /// 查询控件宽度
        /// </summary>
        public int? QueryControlWidth
        {
            // Null means no override. Initialize then keeps ControlBuilder's default width of 235
            // and gives the left panel 280 instead of 200.
            get { return this.PageParams.GetValue<int?>("query_control_width", null); }
            set { this.PageParams["query_control_width"] = value; }
        }

        /// <summary>
        /// 是否为嵌入模式
        /// </summary>
        public bool IsEmbeded
        {
            // If the context value is null, Convert.ToBoolean yields false.
            get { return Convert.ToBoolean(this.ServerContext["is_embeded"]); }
        }

        /// <summary>
        /// 当界面加载完后，根据需求进行ItemControl的初始化操作。
        /// </summary>
        internal void Form_Loaded(object sender, EventArgs e)
        {
            // Runs once layout is done, so ActualWidth is known; the message box is made 10 wider
            // than the query panel.
            this.Form.Msg.Width = this.Form.QueryPanel.ActualWidth + 10;

            // Embedded or standalone layout is applied before the caller's delegates run, so those
            // delegates see the final sizes.
            EmbededConfig();

            // Gives the caller the control and include-checkbox dictionaries, both keyed by field
            // name, so it can preset, disable or hide items once the form exists.
            if (this.QueryItemInitHander != null)
                this.QueryItemInitHander(this._controlBuilder.QueryControlDict, this._controlBuilder.QueryCheckBoxDict);

            //更新查询项列表的值
            if (this.UpdateQueryItem != null)
                this.UpdateQueryItem(this._controlBuilder.QueryItems);
        }

        /// <summary>
        /// Chooses the layout by FormContainer. When it is set, the form is embedded: the second
        /// confirm button is shown, the container is sized to the panel, and the message area is
        /// made taller. When it is null, only the message height is set. Both paths then show the
        /// hint and call QueryExtInitializer.
        /// </summary>
        private void EmbededConfig()
        {
            if (this.FormContainer != null)
            {
                this.Form.ConfirmBtn2.IsVisible = true;
                this.Form.ConfirmBtn.IsVisible = false;

                // Example: with a panel 300 wide and a container 600 high, the container becomes
                // 340 wide, the panel 456 high, and the schema drop-down 225 wide at the default
                // ControlWidth of 235.
                this.FormContainer.Width = this.Form.QueryPanel.ActualWidth + 40;
                this.Form.QueryPanel.Height = this.FormContainer.ActualHeight - 144;
                this.Form.QuerySchema.Width = this._controlBuilder.ControlWidth - 10;
                this.Form.Msg.Height = 65;
            }
            else
            {
                this.Form.Msg.Height = 48;
            }

            //信息框
            this.Form.Msg.AppendMessage("为了提高查询效率，请尽量明确您需要过滤的查询选项。");
            // The horizontal panel that holds the message takes the height chosen above, 65 when
            // embedded and 48 otherwise.
            this.Form.hpMsg.Height = this.Form.Msg.Height;
            this.Form.Msg.IsVisible = true;

            // Runs after the layout is set, so an external initializer can change anything laid
            // out above.
            if (this.QueryExtInitializer != null)
            {
                this.QueryExtInitializer(this);
            }

        }

        #region 与查询方案相关的变量
        /// <summary>
        /// Both fields are static, so every instance shares them and each Initialize overwrites
        /// them. ControlBuilder reads _goodsTrait when a field's controlparam asks for it to be
        /// appended to the base data.
        /// </summary>
        private static string _goodsTrait = null;
        private static int _daysLimit = 0;
        /// <summary>
        /// 当前查询模块ID（无权限检查）
        /// </summary>
        public int QueryModuleId
        {
            // Unboxing cast: the key must hold an int, which the first constructor writes.
            get { return (int)this.PageParams["query_module_id"]; }
            set { this.PageParams["query_module_id"] = value; }
        }

        /// <summary>
        /// 当前需要动态查询配置（不带权限清单）
        /// </summary>
        public bool AddDynamicProp
        {
            get { return (bool)this.PageParams["add_dynamic_prop"]; }
            set { this.PageParams["add_dynamic_prop"] = value; }
        }
        #endregion 与查询方案相关的变量


        /// <summary>
        /// 根据查询字段集合初始化查询面板
        /// </summary>
        /// <param name="queryFields">查询字段集合</param>
        /// <param name="clearItems">是否先清空面板</param>
        private void initQueryPanel(IList queryFields, bool clearItems)
        {
            HashObject field = null;
            HashObject usedPanels = null;
            // Only the call for fixed fields passes true. It empties the three tab panels and
            // tracks which tabs receive items. The call for dynamic fields passes false, appends
            // to the existing panels and leaves tab visibility unchanged.
            if (clearItems)
            {
                usedPanels = new HashObject();
                this.Form.QueryC.Items.Clear();
                this.Form.AssistantC.Items.Clear();
                this.Form.TableC.Items.Clear();
            }
            int index = 1;
            int labelBytes = 0;
            // Every control created below receives colors[index % 2] as its background colour.
            string[] colors = new string[] { "#E1F3FC", "#FFFFFF" };
            VPanel container;
            foreach (object each in queryFields)
            {
                field = each as HashObject;
                // Label width estimate is UTF-8 bytes divided by 4. A four-character Chinese label
                // (12 bytes) gives 3, an eight-letter ASCII label gives 2, and a missing name
                // gives 0.
                labelBytes = System.Text.Encoding.UTF8.GetByteCount(field.GetValue<string>("fieldviewname", "").ToCharArray()) / 2 / 2;
                this._lableMaxBytes = labelBytes > this._lableMaxBytes ? labelBytes : this._lableMaxBytes;
                // The container is chosen from whichpanel before the control is built, so the row
                // lands in its tab even when clearItems is false.
                container = this.GetControler(field);
                if (clearItems)
                {
                    // Only whichpanel values 1, 2 and 3 are recorded. HideEmptyPanel later shows
                    // just the tabs recorded here.
                    switch (field.GetValue<int>("whichpanel"))
                    {
                        case 1:
                            if (!usedPanels.ContainsKey("1"))
                                usedPanels.Add("1", true);
                            break;
                        case 2:
                            if (!usedPanels.ContainsKey("2"))
                                usedPanels.Add("2", true);
                            break;
                        case 3:
                            if (!usedPanels.ContainsKey("3"))
                                usedPanels.Add("3", true);
                            break;
                    }
                }
                // Control type, compared case-insensitively, takes priority. Only when it matches
                // none of the four selector or list types is the control chosen from basedata, and
                // then from datatype.
                switch (field["controltype"].ToString().ToUpper())
                {
                    case "TC":
                        container.Items.Add(this._controlBuilder.CreateXWSelectorEditControl(field, colors[index % 2]));
                        break;
                    case "CHECKBOXLIST":
                        container.Items.Add(this._controlBuilder.CreateCheckBoxListControl(field, colors[index % 2]));
                        break;
                    case "DRAGABLECHECKBOXLIST":
                        container.Items.Add(this._controlBuilder.CreateDragableCheckBoxListControl(field, colors[index % 2]));
                        break;
                    case "RADIOBUTTONLIST":
                        container.Items.Add(this._controlBuilder.CreateRadioButtonListControl(field, colors[index % 2]));
                        break;
                    default:
                        // A basedata string containing a comma is treated as a list of text/value
                        // pairs and gets a drop-down whatever the datatype.
                        if (!string.IsNullOrEmpty(field["basedata"] as string) && field["basedata"].ToString().IndexOf(',') != -1)
                        {
                            container.Items.Add(this._controlBuilder.CreateDropDownEditControl(field, colors[index % 2]));
                        }
                        else
                        {
                            // A data type with no case here, for example datetime, gets no control
                            // and so no entry in the builder's item list.
                            switch (field["datatype"].ToString().ToLower())
                            {
                                // Integer-like types and float use a NumberEdit. Numeric uses a
                                // text box instead, so the user can type a "min~max" range.
                                case "int":
                                case "float":
                                case "bigint":
                                case "smallint":
                                case "tinyint":
                                    container.Items.Add(this._controlBuilder.CreateNumberEditControl(field, colors[index % 2]));
                                    break;
                                case "numeric":
                                    container.Items.Add(this._controlBuilder.CreateNumericEditControl(field, colors[index % 2]));
                                    break;
                                case "char":
                                case "nchar":
                                case "varchar":
                                case "nvarchar":
                                case "text":
                                case "ntext":
                                    container.Items.Add(this._controlBuilder.CreateTextEditControl(field, colors[index % 2]));
                                    break;
                                case "bit":
                                    container.Items.Add(this._controlBuilder.CreateCheckBoxEditControl(field, colors[index % 2]));
                                    break;
                                case "time":
                                    container.Items.Add(this._controlBuilder.CreateTimeEditControl(field, colors[index % 2]));
                                    break;
                                case "date":
                                    container.Items.Add(this._controlBuilder.CreateDateEditControl(field, colors[index % 2]));
                                    break;
                            }
                        }
                        break;
                }
            }
            if (clearItems)
            {
                // Runs after every field has been placed, so a tab is hidden only when no row
                // named it.
                this.HideEmptyPanel(usedPanels);
            }
        }

        /// <summary>
        /// 根据查询字段所属面板获取控件容器
        /// </summary>
        private VPanel GetControler(IHashObject data)
        {
            VPanel container = null;
            // Panel numbers 1, 2 and 3 map to the query, assistant and table tabs; any other value
            // falls back to the assistant tab.
            switch (data.GetValue<int>("whichpanel"))
            {
                case 1:
                    container = this.Form.QueryC;
                    break;
                case 2:
                    container = this.Form.AssistantC;
                    break;
                case 3:
                    container = this.Form.TableC;
                    break;
                default:
                    container = this.Form.AssistantC;
                    break;
            }
            return container;
        }

        /// <summary>
        /// 隐藏没有查询项的选项卡
        /// </summary>
        private void HideEmptyPanel(IHashObject data)
        {
            // Looks up the keys "1" to "3" in the set built by initQueryPanel. A missing key
            // defaults to false, which hides that tab page.
            for (int i = 1; i < 4; i++)
            {
                bool isVisible = data.GetValue<bool>(i.ToString(), false);
                switch (i)
                {
                    case 1:
                        this.Form.tpage1.IsVisible = isVisible;
                        break;
                    case 2:
                        this.Form.tpage2.IsVisible = isVisible;
                        break;
                    case 3:
                        this.Form.tpage3.IsVisible = isVisible;
                        break;
                }
            }
        }


        /// <summary>
        /// Replaces the current entries with a saved value list. It remembers the list, clears
        /// every control, and then fills the controls whose fieldname matches a row in the list.
        /// </summary>
        public void LoadValue(IList valList)
        {
            _defValList = valList;
            this.ClearQueryValue();
            FillValue(valList);
        }

        /// <summary>
        /// 填充查询条件值
        /// </summary>
        /// <param name="valList"></param>
        public void LoadValue(IList valList, HashObject extData)
        {
            // Set before filling because FillValue reads its "<fieldname>__basedata__" entries to
            // rebuild draggable lists in their saved order. FillValue resets it to null when done.
            this.GeneratedExtData = extData;
           
            LoadValue(valList);
        }

        /// <summary>
        /// 根据查询值列表填充查询控件
        /// </summary>
        /// <param name="list">查询值列表</param>
        private void FillValue(IList list)
        {
            HashObject field = null;
            EditControl ctr = null;
            bool isFound = false;
            foreach (object each in list)
            {
                field = each as HashObject;
                // Rows with a null or empty fieldvalue are skipped, so filling never blanks a
                // control; ClearQueryValue has already blanked everything beforehand.
                if (field.GetValue<object>("fieldvalue") == null || field.GetValue<string>("fieldvalue", "").ToString() == "")
                    continue;
                // Searches the built items linearly by fieldname. On a match, the saved value,
                // base data and checked state are copied into the item, and field is rebound to
                // that item so the code below reads the item's control and controltype.
                foreach (HashObject item in this._controlBuilder.QueryItems)
                {
                    if (item["fieldname"].ToString() == field["fieldname"].ToString())
                    {
                        if (item.ContainsKey("fieldvalue"))
                            item["fieldvalue"] = field["fieldvalue"];
                        else
                            item.Add("fieldvalue", field["fieldvalue"]);
                        // qsdbasedata keeps the saved schema's own base data when present;
                        // otherwise it copies the item's current basedata.
                        if (field.GetValue<string>("qsdbasedata", null) != null)
                            item["qsdbasedata"] = field.GetValue<string>("qsdbasedata", "");
                        else
                            item["qsdbasedata"] = item["basedata"];
                        item["ischecked"] = field.GetValue<bool>("ifchoose", false);
                        field = item;
                        isFound = true;
                        break;
                    }
                    // Reset on each non-matching item, so isFound ends true only when the loop
                    // left through the break.
                    isFound = false;
                }
                if (!isFound)
                    continue;

                ctr = field["control"] as EditControl;
                switch (field["controltype"].ToString().ToUpper())
                {
                    case "TC":
                        // TC values are stored as "id|||text". For example, "5|||North" sets Value
                        // to 5 and Text to North. Any other number of parts leaves the selector
                        // unchanged.
                        string[] tcValues = field["fieldvalue"].ToString().Split(new string[] { "|||" }, StringSplitOptions.None);
                        if (tcValues.Length == 2)
                        {
                            (ctr as XWSelectorEdit).Value = tcValues[0];
                            (ctr as XWSelectorEdit).Text = tcValues[1];
                        }
                        break;
                    case "CHECKBOXLIST":
                        // Saved check-list values may carry quotes. The quotes are stripped and
                        // the text is split on commas, so "'a','b'" becomes the array [a, b].
                        ctr.Value = field["fieldvalue"].ToString().Replace("'", "").Split(new string[] { "," }, StringSplitOptions.None);
                        break;
                    case "DRAGABLECHECKBOXLIST":
                        // The grid rows are rebuilt from saved base data, which keeps the user's
                        // row order. A row is checked when its value appears within the saved
                        // comma-separated string, tested with IndexOf.
                        string checkedValues = field["fieldvalue"] as string;
                        string[] baseItems;
                        // Extra data passed to LoadValue takes priority over the schema's
                        // qsdbasedata. Each entry has the form text, separator, value.
                        if (this.GeneratedExtData != null)
                            baseItems = this.GeneratedExtData.GetValue<string>(field["fieldname"] + "__basedata__", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        else
                            baseItems = field.GetValue<string>("qsdbasedata", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        string[] pair = null;
                        HashObjectList dataSource = new HashObjectList();
                        HashObject itemData = null;
                        foreach (string baseItem in baseItems)
                        {
                            // After the split, pair[0] is the text shown and pair[1] is the stored
                            // value.
                            pair = baseItem.Split(new string[] { "★◎♂" }, StringSplitOptions.RemoveEmptyEntries);
                            itemData = new HashObject(new string[] { "checked", "text", "value" }, new object[] { checkedValues.IndexOf(pair[1]) != -1, pair[0], pair[1] });
                            dataSource.Add(itemData);
                        }
                        DataGrid dg = field["control"] as DataGrid;
                        dg.DataSource = dataSource;
                        dg.DefaultRowCount = dataSource.Count;
                        break;
                    case "RADIOBUTTONLIST":
                        (ctr as RadioButtonList).Value = field["fieldvalue"].ToString();
                        break;
                    default:
                        // For drop-downs, a value found in basedata by substring is assigned
                        // directly. Otherwise the items are scanned case-insensitively and the
                        // value is set only on a match, so an unknown value leaves the selection
                        // as it was.
                        if (!string.IsNullOrEmpty(field.GetValue<string>("basedata")) && field["basedata"].ToString().IndexOf(',') != -1)
                        {
                            string fieldValue = field["fieldvalue"].ToString();
                            string baseData = field["basedata"].ToString();
                            if (!string.IsNullOrEmpty(fieldValue))
                            {
                                if (baseData.IndexOf(fieldValue) != -1)
                                {
                                    (ctr as DropDownEdit).Value = fieldValue;
                                }
                                else
                                {
                                    DropDownEdit dropDownEdit = ctr as DropDownEdit;
                                    foreach (ListItem listItem in dropDownEdit.Items)
                                    {
                                        if (listItem.Value.ToString().ToLower().Equals(fieldValue.ToLower()))
                                        {
                                            dropDownEdit.Value = fieldValue;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            switch (field["datatype"].ToString().ToLower())
                            {
                                case "bit":
                                    (ctr as CheckBox).IsCheckedEx = bool.Parse(field["fieldvalue"].ToString());
                                    break;
                                case "datetime":
                                case "date":
                                    (ctr as DateEdit).Value = field["fieldvalue"].ToString().Replace("/", "-");
                                    break;
                                default:
                                    (ctr as EditBase).Text = field["fieldvalue"].ToString().Replace("''", "'");
                                    break;
                            }
                        }
                        break;
                }
                // Rows without a checkbox, such as bit fields, get a throwaway CheckBox. Only an
                // enabled box, one not tied to a required field, takes the saved ifchoose state.
                CheckBox checkBox = field.GetValue<CheckBox>("checkbox", new CheckBox());
                if (checkBox.IsEnabled)
                    checkBox.IsChecked = field.GetValue<bool>("ischecked", false);
            }
            // The extra data is used once. It is cleared so that a later fill or schema change
            // falls back to qsdbasedata.
            this.GeneratedExtData = null;
        }

        /// <summary>
        /// 控制构建类
        /// </summary>
        class ControlBuilder
        {   
            /// <summary>
            /// 控件宽度
            /// </summary>
            public int ControlWidth = 235;

            /// <summary>
            /// 公共服务
            /// </summary>
            public CommonQueryServiceProxy CommonService = null;

            /// <summary>
            /// 查询项列表
            /// </summary>
            private List<HashObject> _queryItems = new List<HashObject>();

            /// <summary>
            /// 查询控件字典表
            /// </summary>
            private Dictionary<string, Control> _queryControlDict = new Dictionary<string, Control>();

            /// <summary>
            /// 查询是否复选框字典表
            /// </summary>
            private Dictionary<string, CheckBox> _queryCheckBoxDict = new Dictionary<string, CheckBox>();

            /// <summary>
            /// TreeControl 的过滤Sql集合
            /// </summary>
            private Dictionary<string, string> _tcFilterSql = new Dictionary<string, string>();


            /// <summary>
            /// 查询项列表
            /// </summary>
            public List<HashObject> QueryItems
            {
                // Returns the live list, not a copy. The outer class iterates it in build order
                // whenever it fills, clears or generates.
                get { return this._queryItems; }
            }


            /// <summary>
            /// 查询控件字典表
            /// </summary>
            public Dictionary<string, Control> QueryControlDict
            {
                // Keyed by fieldname. The same dictionary object is handed to every caller
                // delegate, so they see entries added later.
                get { return this._queryControlDict; }
            }


            /// <summary>
            /// 查询是否复选框字典表
            /// </summary>
            public Dictionary<string, CheckBox> QueryCheckBoxDict
            {
                // Keyed by fieldname and filled by WrapperControl. Bit fields, which are not
                // wrapped, have no entry.
                get { return this._queryCheckBoxDict; }
            }


            /// <summary>
            /// 构造控件信息，并压入控件列表中
            /// </summary>
            /// <param name="obj"></param>
            public void AddBuiltControl(HashObject obj)
            {
                // The row must already hold its "control" entry when it is added. Dictionary.Add
                // throws on a duplicate fieldname, so each field name can be built only once after
                // each ClearState.
                this._queryItems.Add(obj);

                this._queryControlDict.Add(obj.GetValue<string>("fieldname"), obj.GetValue<Control>("control"));
            }

            /// <summary>
            /// 初始状态，清空列表
            /// </summary>
            public void ClearState()
            {
                // Called at the start of Initialize so that rebuilding starts from empty item and
                // control collections.
                this._queryItems.Clear();
                this._queryControlDict.Clear();
                this._tcFilterSql.Clear();
            }

            /// <summary>
            /// 构造文本查询控件
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateTextEditControl(HashObject queryObj, string color)
            {
                TextEdit textEdit = new TextEdit();
                textEdit.FilterChars = "";
                textEdit.Name = queryObj.GetValue<string>("fieldname", "");
                textEdit.Label = queryObj.GetValue<string>("fieldviewname", "");
                textEdit.ShowLabel = false;
                textEdit.Required = queryObj.GetValue<bool>("valuerequired", false);
                textEdit.BackColor = color;
                // datalength caps the input only when the row has a non-empty value; GetValue<int>
                // converts it to the byte limit.
                if (!string.IsNullOrEmpty(queryObj.GetValue<string>("datalength", "")))
                    textEdit.MaxByteLength = queryObj.GetValue<int>("datalength", 0);
                textEdit.DataField = queryObj["fieldname"].ToString();
                textEdit.Width = ControlWidth;
                textEdit.UpdateLayout();
                // Each Create method follows the same sequence: configure the control, store it in
                // the row under "control", register it with AddBuiltControl, then wrap it with a
                // label and an include checkbox. The stored control is what later methods read.
                queryObj.Add("control", textEdit);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(textEdit, queryObj);
            }


            /// <summary>
            /// 构造数字查询控件
            /// 控件类型：NumericUpDown
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateNumberEditControl(HashObject queryObj, string color)
            {
                NumberEdit numberEdit = new NumberEdit();
                numberEdit.DataField = queryObj.GetValue<string>("fieldname", "");
                numberEdit.Label = queryObj.GetValue<string>("fieldviewname", "");
                numberEdit.ShowLabel = false;
                numberEdit.Width = ControlWidth;
                numberEdit.Required = queryObj.GetValue<bool>("valuerequired", false);

                // controlparam is a list of "key==value" pairs separated by ';', with keys and
                // values lower-cased. For example, "MaxValue==500;NumberType==Float" gives
                // maxvalue 500 and numbertype float.
                string numberParaStr = queryObj.GetValue<string>("controlparam", "");
                string[] paraItems = numberParaStr.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                IHashObject numberPara = new HashObject();
                string[] para;
                foreach (var item in paraItems)
                {
                    para = item.Split(new string[] { "==" }, StringSplitOptions.RemoveEmptyEntries);
                    numberPara.Add(para[0].ToLower(), para[1].ToLower());
                }

                // Defaults apply for each missing key: a range from 0 to 99999, two decimal
                // places, and positive integers.
                numberEdit.MaxValue = numberPara.GetValue<int>("maxvalue", 99999);
                numberEdit.MinValue = numberPara.GetValue<int>("minvalue", 0);
                numberEdit.DecimalScale = numberPara.GetValue<int>("decimalscale", 2);

                // An unrecognised numbertype leaves the editor's own default type in place.
                switch (numberPara.GetValue<string>("numbertype", "positiveint"))
                {
                    case "positiveint":
                        numberEdit.NumberType = NumberType.PositiveInt;
                        break;
                    case "positivefloat":
                        numberEdit.NumberType = NumberType.PositiveFloat;
                        break;
                    case "float":
                        numberEdit.NumberType = NumberType.Float;
                        break;
                    case "int":
                        numberEdit.NumberType = NumberType.Int;
                        break;
                    default:
                        break;
                }
                queryObj.Add("control", numberEdit);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(numberEdit, queryObj);
            }


            /// <summary>
            /// 构造数字查询控件
            /// 控件类型：文本框
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateNumericEditControl(HashObject queryObj, string color)
            {
                // Numeric fields use a plain text box so a range such as "10~20" can be typed. The
                // key and focus handlers below restrict what it can contain.
                TextEdit textEdit = new TextEdit();
                textEdit.FilterChars = "";
                textEdit.Label = queryObj.GetValue<string>("fieldviewname", "");
                textEdit.ShowLabel = false;
                textEdit.Name = queryObj.GetValue<string>("fieldname", "");
                textEdit.Required = queryObj.GetValue<bool>("valuerequired", false);
                textEdit.BackColor = color;
                // Both handlers are attached per control and read the text of the sender.
                textEdit.KeyPress += new EventHandler<KeyPressEventArgs>(NumericEdit_KeyPress);
                textEdit.LostFocus += new EventHandler(NumericEdit_LostFocus);
                textEdit.DataField = queryObj.GetValue<string>("fieldname", "");
                textEdit.Width = ControlWidth;
                textEdit.HAlign = HorizontalAlignment.Stretch;
                queryObj.Add("control", textEdit);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(textEdit, queryObj);
            }


            /// <summary>
            /// 失去焦点，强制检查文本框内容
            /// </summary>
            void NumericEdit_LostFocus(object sender, EventArgs e)
            {
                // Checks the text when focus leaves. The text is split on '~', and each non-empty
                // side must parse as a double, otherwise the whole text is cleared. "5~" and "~8"
                // survive; "5~x" is cleared.
                TextEdit ne = sender as TextEdit;

                if (ne.Text != null)
                {
                    string[] _numericStr = ne.Text.Split(new char[] { '~' });

                    double _doubleVal = 0;

                    if (_numericStr.Length == 1)
                    {
                        if (!string.IsNullOrEmpty(_numericStr[0]) && !double.TryParse(_numericStr[0], out _doubleVal))
                        {
                            ne.Text = null;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_numericStr[0]) && !double.TryParse(_numericStr[0], out _doubleVal))
                        {
                            ne.Text = null;
                        }
                        if (!string.IsNullOrEmpty(_numericStr[1]) && !double.TryParse(_numericStr[1], out _doubleVal))
                        {
                            ne.Text = null;
                        }
                    }
                }
            }


            /// <summary>
            /// 按下键盘，强制控制文本框输入内容
            /// </summary>
            void NumericEdit_KeyPress(object sender, KeyPressEventArgs e)
            {
                // '~' and '.' are refused when the box is empty or already holds a '~'. Any other
                // key must parse as a decimal on its own. So "1.5~2" can be typed, but a '.' after
                // the '~' is refused, and so is '-'.
                TextEdit ne = sender as TextEdit;

                decimal _decimalVal = 0;

                if (e.Char == '~' || e.Char == '.')
                {
                    if (string.IsNullOrEmpty(ne.Text))
                        e.Handled = true;
                    else if (ne.Text.IndexOf('~') != -1)
                        e.Handled = true;
                }
                else if (!decimal.TryParse(e.Char.ToString(), out _decimalVal))
                {
                    e.Handled = true;
                }
            }


            /// <summary>
            /// 构造文本查询控件
            /// 控件类型：CheckBox
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateCheckBoxEditControl(HashObject queryObj, string color)
            {
                // Bit fields get a bare checkbox inside an HPanel, without WrapperControl, so the
                // row has no "checkbox" entry. GenerateWhereSql and GenerateHashObject then fall
                // back to a checked box, so a bit value that is set is included.
                CheckBox checkBox = new CheckBox();
                checkBox.Label = queryObj.GetValue<string>("fieldviewname", "");
                checkBox.Name = queryObj.GetValue<string>("fieldname", "");
                checkBox.BackColor = color;
                checkBox.DataField = queryObj.GetValue<string>("fieldname", "");
                queryObj.Add("control", checkBox);
                this.AddBuiltControl(queryObj);

                HPanel panel = new HPanel();
                panel.Items.Add(checkBox);
                return panel;

            }


            /// <summary>
            /// 构造下拉列表类查询控件
            /// 控件类型：DropDownEdit
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateXWSelectorEditControl(HashObject queryObj, string color)
            {
                XWSelectorEdit xwSelector = new XWSelectorEdit();

                xwSelector.Name = queryObj.GetValue<string>("fieldname", "");
                xwSelector.Label = queryObj.GetValue<string>("fieldviewname",string.Empty);
                xwSelector.ShowLabel = false;
                xwSelector.InitBindText = true;
                xwSelector.Hint = queryObj.GetValue<string>("fieldviewname", "");
                xwSelector.Required = queryObj.GetValue<bool>("valuerequired", false);
                string param = queryObj.GetValue<string>("controlparam", string.Empty);

                // For dynamic properties, controlparam is the selector's type name, and Tag
                // carries a fixed option string that ends with this field's name.
                if (queryObj.GetValue<bool>("isdyn"))
                {
                    xwSelector.TypeName = param;
                    xwSelector.Tag = "ISMORE=1|SELECTTYPE=4|PARENTCONTROLID=" + queryObj.GetValue<string>("fieldname", "");
                }
                else
                {
                    if (param != string.Empty)
                    {
                        // Otherwise controlparam is a list of "Property==value" entries applied
                        // through reflection as string values. Any entry that fails is skipped
                        // silently, whether the property is unknown, its type is not string, or
                        // the entry has no '=='.
                        string[] paramItems = param.Split(new string[] { ";" }, StringSplitOptions.None);

                        foreach (string item in paramItems)
                        {
                            try
                            {
                                string[] setProperty = item.Split(new string[] { "==" }, StringSplitOptions.None);
                                xwSelector.GetType().GetProperty(setProperty[0]).SetValue(xwSelector, setProperty[1], null);
                            }
                            catch { }
                        }
                    }
                }
                xwSelector.Width = ControlWidth;
                xwSelector.BackColor = color;
                xwSelector.DataField = queryObj.GetValue<string>("fieldname", "");
                xwSelector.HAlign = HorizontalAlignment.Stretch;
                queryObj.Add("control", xwSelector);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(xwSelector, queryObj);
            }

            private bool XwSelector_InitParams(object sender, IHashObject param)
            {
                try
                {
                    param["usersql"] = " " + _tcFilterSql[((XWSelectorEdit)sender).Name] + " ";
                }
                catch
                {
                }
                return true;
            }

            /// <summary>
            /// 构造下拉列表类查询控件
            /// 控件类型：DropDownEdit
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateDropDownEditControl(HashObject queryObj, string color)
            {
                DropDownEdit dropDownEdit = new DropDownEdit(); //创建一个下拉框
                dropDownEdit.Width = ControlWidth;
                dropDownEdit.Name = queryObj.GetValue<string>("fieldname", "");
                dropDownEdit.Label = queryObj.GetValue<string>("fieldviewname", "");
                dropDownEdit.ShowLabel = false;
                // Validation fails only when the field is required and SelectedIndex is -1. The
                // include checkbox writes valuerequired back into the row, so the requirement can
                // change at run time.
                dropDownEdit.Validate += delegate(object sender, ValidateEventArgs e)
                {
                    if (queryObj.GetValue<bool>("valuerequired", false))
                    {
                        if (dropDownEdit.SelectedIndex == -1)
                        {
                            e.Message = "请选择“" + dropDownEdit.Label + "”";
                            e.Result = false;
                        }
                    }
                };
                dropDownEdit.BackColor = color;
                dropDownEdit.DropDownStyle = Galbenia.Windows.Controls.DropDownStyle.DropDownList; //下拉列表只能选择不能输入
                dropDownEdit.DataField = queryObj.GetValue<string>("fieldname", "");
                string basedata = queryObj.GetValue<string>("basedata", "");
                // When controlparam contains data_appendgoodstrait==true, the shared _goodsTrait
                // pairs are appended, with a comma added only if basedata does not already end
                // with one.
                if (queryObj.GetValue<string>("controlparam", "").ToLower().Contains("data_appendgoodstrait==true"))
                {
                    basedata = basedata.EndsWith(",") ? basedata + _goodsTrait : basedata + "," + _goodsTrait;
                }
                // A basedata of A, separator, 1, a comma, then B, separator, 2 yields the items
                // {text A, value 1} and {text B, value 2}. Empty entries caused by doubled commas
                // are dropped.
                string[] items = basedata.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] pair = null;
                HashObjectList dataSource = new HashObjectList();
                HashObject itemData = null;
                foreach (var item in items)
                {
                    pair = item.Split(new string[] { "★◎♂" }, StringSplitOptions.RemoveEmptyEntries);
                    itemData = new HashObject(new string[] { "text", "value" }, new object[] { pair[0], pair[1] });
                    dataSource.Add(itemData);
                };
                dropDownEdit.DataSource = dataSource;
                dropDownEdit.DataTextField = "text";
                dropDownEdit.DataValueField = "value";
                dropDownEdit.SelectedIndex = 0; //默认选中项，主要的目的是触发drawitems方法
                queryObj.Add("control", dropDownEdit);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(dropDownEdit, queryObj);
            }


            /// <summary>
            /// 构造日期查询控件
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateDateEditControl(HashObject queryObj, string color)
            {
                DateEdit dateEdit = new DateEdit();
                dateEdit.Name = queryObj.GetValue<string>("fieldname", "");
                dateEdit.Label = queryObj.GetValue<string>("fieldviewname", "");
                dateEdit.ShowLabel = false;
                dateEdit.Required = queryObj.GetValue<bool>("valuerequired", false);
                dateEdit.BackColor = color;
                dateEdit.DataField = queryObj.GetValue<string>("fieldname", "");
                dateEdit.Width = ControlWidth;
                queryObj.Add("control", dateEdit);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(dateEdit, queryObj);
            }

            /// <summary>
            /// 构造时间查询控件
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateTimeEditControl(HashObject queryObj, string color)
            {
                TimeEdit timeEdit = new TimeEdit();
                timeEdit.Name = queryObj.GetValue<string>("fieldname", "");
                timeEdit.DataField = queryObj.GetValue<string>("fieldname", "");
                timeEdit.Label = queryObj.GetValue<string>("fieldviewname", "");
                timeEdit.ShowLabel = false;
                timeEdit.Required = queryObj.GetValue<bool>("valuerequired", false);
                timeEdit.BackColor = color;
                // The basedata value also serves as the control's initial time.
                timeEdit.Value = queryObj.GetValue<string>("basedata", "");
                timeEdit.Width = ControlWidth;
                string Param = queryObj.GetValue<string>("controlparam", "").ToLower();
                // The test looks for "issecondshow=false" with a single '=' in the lower-cased
                // controlparam. A match hides seconds and limits input to 5 characters, as in
                // hh:mm.
                if (Param.Contains("issecondshow=false"))
                {
                    timeEdit.ShowSecond = false;
                    timeEdit.MaxLength = 5;
                }
                queryObj.Add("control", timeEdit);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(timeEdit, queryObj);
            }


            /// <summary>
            /// 构造单选按钮查询控件
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateRadioButtonListControl(HashObject queryObj, string color)
            {
                RadioButtonList radioList = new RadioButtonList();
                radioList.Name = queryObj.GetValue<string>("fieldname", "");
                radioList.DataField = queryObj.GetValue<string>("fieldname", "");
                radioList.Label = queryObj.GetValue<string>("fieldviewname", "");
                radioList.ShowLabel = false;
                radioList.BackColor = color;
                radioList.DataTextField = "text";
                radioList.DataValueField = "value";
                // ListItems receives the raw basedata string, and the first option is preselected.
                radioList.ListItems = queryObj.GetValue<string>("basedata", "");
                radioList.SelectedIndex = 0;
                radioList.Width = ControlWidth;
                queryObj.Add("control", radioList);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(radioList, queryObj);
            }


            /// <summary>
            /// 构造多选框查询控件
            /// 控件类型：CheckBoxList
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateCheckBoxListControl(HashObject queryObj, string color)
            {
                CheckBoxList cBoxList = new CheckBoxList();
                cBoxList.ShowBorder = true;
                cBoxList.Width = ControlWidth;
                cBoxList.DataTextField = "text";
                cBoxList.DataValueField = "value";
                cBoxList.Name = queryObj.GetValue<string>("fieldname", "");
                string basedata = queryObj.GetValue<string>("basedata", "");
                // The base data is parsed the same way as for the drop-down, including the
                // optional _goodsTrait append.
                if (queryObj.GetValue<string>("controlparam", "").ToLower().Contains("data_appendgoodstrait==true"))
                {
                    basedata = basedata.EndsWith(",") ? basedata + _goodsTrait : basedata + "," + _goodsTrait;
                }
                string[] items = basedata.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] pair = null;
                HashObjectList dataSource = new HashObjectList();
                HashObject itemData = null;
                foreach (string item in items)
                {
                    pair = item.Split(new string[] { "★◎♂" }, StringSplitOptions.RemoveEmptyEntries);
                    itemData = new HashObject(new string[] { "text", "value" }, new object[] { pair[0], pair[1] });
                    dataSource.Add(itemData);
                };
                cBoxList.DataSource = dataSource;
                // Applies two rules. A required list needs at least one choice, and the list named
                // ptypecategory allows at most three. The messages name the tab through
                // getPanelName.
                cBoxList.Validate += delegate(object sender, ValidateEventArgs e)
                {
                    object[] objArr = cBoxList.Value as object[];
                    if (queryObj.GetValue<bool>("valuerequired", false))
                    {
                        if (objArr.Length == 0)
                        {
                            e.Message = string.Format("【{0}】选项卡中的【{1}】至少需要选择一个", this.getPanelName(queryObj.GetValue<string>("whichpanel", "")), queryObj.GetValue<string>("fieldviewname", ""));
                            e.Result = false;
                        }
                    }
                    if(cBoxList.Name.Equals("ptypecategory"))
                    {
                        if (objArr.Length>3)
                        {
                            e.Message = string.Format("【{0}】选项卡中的【{1}】最多选3个层级", this.getPanelName(queryObj.GetValue<string>("whichpanel", "")), queryObj.GetValue<string>("fieldviewname", ""));
                            e.Result = false;
                        }
                    }
                };
                queryObj.Add("control", cBoxList);
                this.AddBuiltControl(queryObj);
                return this.WrapperControl(cBoxList, queryObj);
            }

            /// <summary>
            /// 构造可拖拽多选框查询控件
            /// 控件类型：DataGrid
            /// </summary>
            /// <param name="queryObj"></param>
            /// <returns></returns>
            public Control CreateDragableCheckBoxListControl(HashObject queryObj, string color)
            {
                // Builds a grid with three columns: a check column 35 wide, read-only text, and a
                // hidden value. Rows can be reordered by dragging, and GenerateHashObject and
                // GenerateDetails later read both the row order and the checks through SaveData.
                DataGrid dg = new DataGrid();
                CheckBoxColumn checkBoxColumn = new CheckBoxColumn();
                checkBoxColumn.DataField = "checked";
                checkBoxColumn.Width = new DataGridLength(35);
                dg.Columns.Add(checkBoxColumn);
                TextColumn textCol = new TextColumn();
                textCol.DataField = "text";
                textCol.IsReadOnly = true;
                dg.Columns.Add(textCol);
                TextColumn valueCol = new TextColumn();
                valueCol.DataField = "value";
                valueCol.IsReadOnly = true;
                valueCol.IsVisible = false;
                dg.Columns.Add(valueCol);
                dg.Name = queryObj.GetValue<string>("fieldname", "");
                dg.IsReadOnly = false;
                dg.ShowRowNo = false;
                dg.ShowHeader = false;
                dg.ShowFooter = false;
                dg.IsModifyOnly = true;
                dg.Margin = new Thickness(0);
                string basedata = queryObj.GetValue<string>("basedata", "");
                if (queryObj.GetValue<string>("controlparam", "").ToLower().Contains("data_appendgoodstrait==true"))
                {
                    basedata = basedata.EndsWith(",") ? basedata + _goodsTrait : basedata + "," + _goodsTrait;
                }
                string[] items = basedata.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] pair = null;
                HashObjectList dataSource = new HashObjectList();
                HashObject itemData = null;
                foreach (string item in items)
                {
                    pair = item.Split(new string[] { "★◎♂" }, StringSplitOptions.RemoveEmptyEntries);
                    itemData = new HashObject(new string[] { "checked", "text", "value" }, new object[] { false, pair[0], pair[1] });
                    dataSource.Add(itemData);
                };
                dg.Width = ControlWidth;

                string controlparam = queryObj.GetValue<string>("controlparam", "");
                // Height defaults to 125. When controlparam mentions height, only the first ';'
                // entry is read as "key==number", and any parse failure keeps 125. For example,
                // "height==200;enabled==a|b" gives 200.
                int h = 125;
                if (controlparam.ToLower().Contains("height"))
                {
                    try
                    {
                        string[] para = controlparam.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                        string heightPara = para[0];
                        h = Convert.ToInt32(heightPara.Split(new string[] { "==" }, StringSplitOptions.RemoveEmptyEntries)[1]);                    
                    }
                    catch
                    {
                        h = 125;
                    }
                }

                dg.Height = h;
                dg.DataSource = dataSource;
                dg.DefaultRowCount = dataSource.Count;

                // An "enabled" entry lists values separated by '|'. Editing is cancelled on rows
                // with those values, so their check state stays as loaded, and ClearQueryValue
                // leaves them checked too.
                string[] ControlParam = controlparam.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                if (controlparam.ToLower().Contains("enabled"))
                {
                    string enableStr = "";
                    foreach (var item in ControlParam)
                    {
                        if (item.ToLower().Contains("enabled"))
                        {
                            enableStr = item.Split(new string[] { "==" }, StringSplitOptions.RemoveEmptyEntries)[1];
                            break;
                        }
                    }
                    dg.CellBeginEdit += delegate(object sender, DataGridCellBeginEditEventArgs e)
                    {
                        string value = ((e.RowData) as IHashObject).GetValue<string>("value");
                        foreach (string item1 in enableStr.Split(new char[] { '|' }))
                        {
                            if (item1.ToLower().Equals(value))
                            {
                                e.Cancel = true;
                            }
                        }
                    };
                

                }

                // Dragging is always allowed to start.
                dg.DataGridRowBeginDrag += new EventHandler<DataGridRowBeginDragEventArgs>(delegate(object sender, DataGridRowBeginDragEventArgs e)
                {
                    e.Cancel = false;
                });
                // A drop within the same grid moves the row: a clone is taken, the original is
                // deleted, and the clone is inserted at the target, or appended when the target is
                // past the end. A drop onto the same index, or from another grid, changes nothing.
                dg.DataGridRowDropInDataGrid += new EventHandler<DataGridRowDropInDataGridEventArgs>(delegate(object sender, DataGridRowDropInDataGridEventArgs e)
                {
                    if (e.SourceDataGrid == e.TargetDataGrid)
                    {
                        if (e.SourceRowIndex == e.TargetRowIndex)
                            return;
                        IHashObject _cloneObj = e.SourceRowData.Clone();

                        // The rows valued ptypeid and ptypecategory move as a pair. Both are
                        // deleted, the higher index first so the lower index stays valid, and then
                        // reinserted next to each other at the target in their previous relative
                        // order.
                        IHashObject _togetherObj = this.GetTogetherRow(e.SourceDataGrid, e.SourceRowData, e.SourceRowIndex);
                        if (_togetherObj != null)
                        {
                            int _index = _togetherObj.GetValue<int>("rowindex", 0);
                            if (_index > e.SourceRowIndex)
                            {
                                e.TargetDataGrid.DeleteRow(_index);
                                e.TargetDataGrid.DeleteRow(e.SourceRowIndex);

                                // RowCount is counted after the deletions. For example, with 5
                                // rows, moving the pair to target 4 leaves 3 rows, so both rows
                                // are appended.
                                if (e.TargetRowIndex >= e.TargetDataGrid.RowCount)
                                {
                                    e.TargetDataGrid.AppendRowData(_cloneObj);
                                    e.TargetDataGrid.AppendRowData(_togetherObj);
                                }
                                else
                                {
                                    e.TargetDataGrid.InsertRowData(e.TargetRowIndex, _togetherObj);
                                    e.TargetDataGrid.InsertRowData(e.TargetRowIndex, _cloneObj);
                                }
                            }
                            else
                            {
                                e.TargetDataGrid.DeleteRow(e.SourceRowIndex);
                                e.TargetDataGrid.DeleteRow(_index);
                                if (e.TargetRowIndex >= e.TargetDataGrid.RowCount)
                                {
                                    e.TargetDataGrid.AppendRowData(_togetherObj);
                                    e.TargetDataGrid.AppendRowData(_cloneObj);
                                }
                                else
                                {
                                    e.TargetDataGrid.InsertRowData(e.TargetRowIndex, _cloneObj);
                                    e.TargetDataGrid.InsertRowData(e.TargetRowIndex, _togetherObj);
                                }
                            }
                        }
                        else
                        {
                            e.TargetDataGrid.DeleteRow(e.SourceRowIndex);
                            if (e.TargetRowIndex >= e.TargetDataGrid.RowCount)
                            {
                                e.TargetDataGrid.AppendRowData(_cloneObj);
                            }
                            else
                            {
                                e.TargetDataGrid.InsertRowData(e.TargetRowIndex, _cloneObj);
                            }
                        }
                    }
                });
                // A required grid needs at least one checked row, as read back through SaveData.
                dg.Validate += delegate(object sender, ValidateEventArgs e)
                {
                    if (queryObj.GetValue<bool>("valuerequired", false))
                    {
                        DataGrid _dg = sender as DataGrid;
                        bool _isChecked = false;
                        IList _list = null;
                        _list = _dg.SaveData();
                        _isChecked = false;
                        foreach (HashObject item in _list)
                        {
                            if (item.GetValue<bool>("checked", false))
                            {
                                _isChecked = true;
                                break;
                            }
                        }

                        if (!_isChecked)
                        {
                            e.Message = string.Format("【{0}】选项卡中的【{1}】至少需要选择一个", this.getPanelName(queryObj.GetValue<string>("whichpanel", "")), queryObj.GetValue<string>("fieldviewname", ""));
                            e.Result = false;
                        }
                    }

                };
                dg.SelectionChanged += new EventHandler(delegate(object sender, EventArgs e)
                {
                    if (dg.SelectedRowItem == null)
                    {
                        dg.DeleteSelectedRow();
                    }
                });
                queryObj.Add("control", dg);
                this.AddBuiltControl(queryObj);
                Control _uIElement = this.WrapperControl(dg, queryObj);
                return _uIElement;
            }

            /// <summary>
            /// 交换行，根据code
            /// </summary>
            /// <param name="grid">当前DataGrid空间</param>
            /// <param name="data">当前拖拽行数据</param>
            /// <param name="rowIndex">当前拖拽行索引</param>
            /// <returns></returns>
            private IHashObject GetTogetherRow(DataGrid grid, IHashObject data, int rowIndex)
            {
                // Returns a clone of the partner row with its position stored in "rowindex".
                // Returns null when the dragged row is neither ptypeid nor ptypecategory, or when
                // the partner is absent. The index counts rows in the order SaveData returns them.
                IHashObject _rowData = null;
                if (data.GetValue<string>("value", "").Equals("ptypeid"))
                {
                    int i = 0;
                    foreach (IHashObject item in grid.SaveData())
                    {
                        if (item.GetValue<string>("value", "").Equals("ptypecategory"))
                        {
                            _rowData = item.Clone();
                            _rowData["rowindex"] = i;
                            return _rowData;
                        }
                        i++;
                    }
                }
                else if (data.GetValue<string>("value", "").Equals("ptypecategory"))
                {
                    int i = 0;
                    foreach (IHashObject item in grid.SaveData())
                    {
                        if (item.GetValue<string>("value", "").Equals("ptypeid"))
                        {
                            _rowData = item.Clone();
                            _rowData["rowindex"] = i;
                            return _rowData;
                        }
                        i++;
                    }
                }
                return _rowData;
            }


            /// <summary>
            /// 根据Tab切换名称获取对应的分类名称
            /// </summary>
            /// <param name="whichPanel">Tab面板：[1,2,3]</param>
            /// <returns></returns>
            private string getPanelName(string whichpanel)
            {
                // Maps whichpanel to the tab caption used in validation messages. Unknown values
                // get the assistant tab's caption, matching GetControler's fallback.
                string panelname = null;
                switch (whichpanel)
                {
                    case "1": panelname = "查询条件"; break;
                    case "2": panelname = "辅助查询"; break;
                    case "3": panelname = "表格配置"; break;
                    default:
                        panelname = "辅助查询"; break;
                }
                return panelname;
            }
            /// <summary>
            /// 将查询项封装成一个水平的面板结构
            /// </summary>
            /// <param name="control"></param>
            /// <param name="queryField">Carpa.Net.HashObject数据</param>
            /// <example>这段示例代码演示了将查询控件封装成一个水平面板的示意图
            /// 
            /// 															  ------------------------
            /// 															  | HPanel	             | 
            /// 															  | 							 | 
            /// 							    ------------------ 		  |  ------------------------ 	 |
            /// 							    | DropDownList	 |		  |  | HPanel				| 	 | 
            /// 							    | 				 |  ---->|  | 					| 	 | 
            /// 				 ------------------   ------------------ 		  |  ------------------------ 	 |
            /// 				 | HPanel         |	| CheckBox  	 |		  |  ------------------------ 	 |
            /// 				 | 				|  ---->|  	             |		  |  | CheckBox				| 	 | 
            ///				 ------------------	    ------------------		  |  ------------------------ 	 |
            /// 											  ------------------------
            /// </example>
            /// <returns></returns>
            private Control WrapperControl(Control control, HashObject queryField)
            {
                // Wraps a control as HPanel(HPanel(control, include checkbox)). The include
                // checkbox decides whether the field takes part in the generated conditions.
                HPanel controlPanel = new HPanel();
                // Only TC rows pass the label through AppUtils.Left with a length of 6; other
                // types use the full field name.
                controlPanel.Label = !string.IsNullOrEmpty(queryField.GetValue<string>("controltype", "")) && queryField.GetValue<string>("controltype", "").Trim().ToLower().Equals("tc") ? AppUtils.Left(queryField.GetValue<string>("fieldviewname", ""), 6) : queryField.GetValue<string>("fieldviewname", "");
                controlPanel.Items.Add(control);
                CheckBox checkBox = new CheckBox();
                // Required fields get a disabled, checked box, so they are always included and
                // cannot be switched off. Optional fields start enabled and unchecked.
                checkBox.IsEnabled = !queryField.GetValue<bool>("valuerequired", false);
                checkBox.IsChecked = queryField.GetValue<bool>("valuerequired", false);
                // When the box is toggled, a drop-down gets valuerequired written back into its
                // row, which its Validate handler reads; a text editor gets Required set directly.
                checkBox.Change += new EventHandler(delegate(object sender, EventArgs e)
                {
                    if (control is DropDownEdit)
                        queryField["valuerequired"] = checkBox.IsChecked;
                    else if (control is TextEditBase)
                        (control as TextEditBase).Required = checkBox.IsChecked;
                });
                if (control is EditBase)
                {
                    (control as EditBase).Change+=new EventHandler(delegate(object sender,EventArgs e)
                    {
                        // Editing keeps the box in step with the value: a non-empty value, or a
                        // drop-down with a selection, checks it, and clearing unchecks it.
                        // Disabled boxes, those of required fields, are left alone.
                        object ss=((sender as EditBase) as EditControl).Value;
                        if (checkBox.IsEnabled)
                        {
                            if (ss != null && !string.IsNullOrEmpty(ss.ToString()))
                                checkBox.IsChecked = true;
                            else
                            {
                                if (sender is DropDownEdit && (sender as DropDownEdit).SelectedIndex != -1)
                                    checkBox.IsChecked = true;
                                else
                                    checkBox.IsChecked = false;
                            }
                        }
                    });
                }
                else if (control is DataGrid)
                {
                    (control as DataGrid).Change += new EventHandler(delegate(object sender, EventArgs e)
                        {
                            // For a grid, the box follows whether any row is checked.
                            if (checkBox.IsEnabled)
                            {
                                DataGrid _dg = sender as DataGrid;
                                bool _isChecked = false;
                                IList _list = null;
                                _list = _dg.SaveData();
                                _isChecked = false;
                                foreach (HashObject item in _list)
                                {
                                    if (item.GetValue<bool>("checked", false))
                                    {
                                        _isChecked = true;
                                        break;
                                    }
                                }
                                if (_isChecked)
                                {
                                    checkBox.IsChecked = true;
                                }
                                else
                                {
                                    checkBox.IsChecked = false;
                                }
                            }
                        });
                }
                checkBox.IsVisible = false;//默认隐藏，第一次不一定加载数据
                controlPanel.Items.Add(checkBox);
                // FillValue, ClearQueryValue and the generate methods read the row key "checkbox".
                // Dictionary.Add throws if this field name is already registered.
                queryField.Add("checkbox", checkBox);
                this._queryCheckBoxDict.Add(queryField.GetValue<string>("fieldname", ""), checkBox);
                HPanel panel = new HPanel();
                panel.Items.Add(controlPanel);
                return panel;
            }
        }

        /// <summary>
        /// Builds the form: resets the builder, sets the title, reads shared context values, builds
        /// the fixed fields and then any dynamic ones, sizes the panels, and hooks up the schema
        /// drop-down. ServerContext must supply "goodstrait", "dayslimit", "cur_user" and
        /// "setquery", and also "query_fields" unless field metadata is cached.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this._controlBuilder.ClearState();

            if (this.queryModuleMetaData != null)
            {
                this.Form.Title = this.queryModuleMetaData.GetValue<string>("modulename", "查询条件");
            }
            else
            {
                this.Form.Title = this.ServerContext.VariableExists("modulename") ? this.ServerContext["modulename"] as string : "查询条件";
            }
            _goodsTrait = this.ServerContext["goodstrait"] as string;
            // "dayslimit" must be present and numeric, or int.Parse throws before any control is
            // built.
            _daysLimit = int.Parse(this.ServerContext["dayslimit"].ToString());

            if (this.QueryControlWidth != null)
            {
                // The width override is applied before building, so every control created below
                // uses it.
                this._controlBuilder.ControlWidth = (int)this.QueryControlWidth;
            }
            IList queryFields = null;
            if (this.queryFieldMetaData != null)
                queryFields = this.queryFieldMetaData;
            else
                queryFields = this.ServerContext["query_fields"] as IList;
            this.initQueryPanel(queryFields,true);
            IList queryDynFields=new HashObjectList();
            // Dynamic fields are appended without clearing, into the panels already filled. Their
            // count also enters the height calculation below.
            if(this.PageParams.GetValue<bool>("add_dynamic_prop",false))
            {
                queryDynFields=this.ServerContext["query_dyn_fields"] as IList;
                this.initQueryPanel(queryDynFields,false);
            }
            this._controlBuilder.CommonService = this.Service;
            this._userId = this.ServerContext["cur_user"] as string; ;         
            
            int controlCount = queryFields.Count + queryDynFields.Count;
            // Height is 25 per control plus 10 for up to 15 controls, and 380 from 16 on. For
            // example, 10 fields give 260.
            this.Form.QueryPanel.Height = controlCount < 16 ? (controlCount * 25) + 10 : 380;

            if (this.QueryControlWidth != null)
            {
                this.Form.LeftPanel.Width = 200;
            }
            else
            {
                this.Form.LeftPanel.Width = 280;
            }

            // When setquery is false, schemas cannot be saved or deleted from this form.
            if (!(bool)this.ServerContext["setquery"])
            {
                this.Form.Del.IsEnabled = false;
                this.Form.Save.IsEnabled = false;
            }
            
            // Choosing a schema in the drop-down loads its saved values through
            // QuerySchema_Change.
            this.Form.QuerySchema.Change += new EventHandler(QuerySchema_Change);


            this.Form.ResetControls();
        }

        /// <summary>
        /// 查询方案下拉菜单变化时
        /// </summary>
        private void QuerySchema_Change(object sender, EventArgs e)
        {
            // Nothing happens without a selection. The id is converted with Convert.ToInt16, so it
            // must fit a 16-bit signed range.
            int querySchemaId = 0;
            if (this.Form.QuerySchema.SelectedIndex != -1)
                querySchemaId = Convert.ToInt16(this.Form.QuerySchema.Value);
            else
                return;
            // The reply arrives asynchronously. The callback clears every control, adds
            // dynamic-property rows decoded from the first detail, fires ChangingQueryItem, fills
            // the values, and then fires ChangeQueryItem.
            this.Service.GetSchemaDetail(querySchemaId, new WebServiceSucceedEventHandler<IList>(delegate(IList queryFields)
            {
                this.ClearQueryValue();
                if (queryFields.Count > 0)
                {
                    HashObject field = queryFields[0] as HashObject;
                    string dynPropVal = field["dynpropval"] as string;
                    if (!string.IsNullOrEmpty(dynPropVal))
                    {
                        // dynpropval holds entries of the form "name=id|||text" separated by ';'.
                        // Each entry becomes a TC row with ifchoose true, so FillValue sets the
                        // selector and checks its box. For example, "color=5|||Red" fills the
                        // color selector with id 5 and text Red.
                        string[] dynPropVals = dynPropVal.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        HashObject dynField = null;
                        string[] pair = null;

                        foreach (var item in dynPropVals)
                        {
                            pair = item.Split(new char[] { '=' });
                            dynField = new HashObject();
                            dynField["basedata"] = null;
                            dynField["fieldvalue"] = pair[1];
                            dynField["fieldname"] = pair[0];
                            dynField["controltype"] = "TC";
                            dynField["ifchoose"] = true;
                            queryFields.Add(dynField);
                        }
                    }
                }
                this.queryData = queryFields == null ? new HashObjectList() : queryFields;
                if (this.ChangingQueryItem != null)
                    this.ChangingQueryItem(this._controlBuilder.QueryControlDict, this._controlBuilder.QueryCheckBoxDict);

                this.FillValue(queryFields);
                if (this.ChangeQueryItem != null)
                    this.ChangeQueryItem(this._controlBuilder.QueryControlDict, this._controlBuilder.QueryCheckBoxDict);
            }));
        }

        /// <summary>
        /// 生成查询条件语句
        /// </summary>
        public string GeneratedWhereSql { get; private set; }


        /// <summary>
        /// 生成的键值对数据
        /// </summary>
        public HashObject GeneratedHashObject { get; private set; }


        /// <summary>
        /// 生成的额外的数据
        /// </summary>
        public HashObject GeneratedExtData { get; private set; }


        /// <summary>
        /// 用来保持生成的方案明细（各查询项的值），为了方便调用方法，设置为内部访问
        /// </summary>
        private IList _generatedDetails;
        /// <summary>
        /// Holds the dynamic TC values, as "name=id|||text;" entries, gathered together with
        /// _generatedDetails for the schema about to be saved.
        /// </summary>
        private string _dynPropVals;


        internal void SaveQuery(object sender, EventArgs e)
        {
            // The values are collected before the dialog opens. If there are no detail rows and no
            // dynamic values, a message is shown and nothing is saved.
            this._generatedDetails = this.GenerateDetails(out this._dynPropVals);
            if (this._generatedDetails.Count == 0 && string.IsNullOrEmpty(this._dynPropVals))
            {
                MessageBox.Show("您没有输入任何查询条件！故不能保存。");
                return;
            }

            PageAction pageAction = new QuerySaveAction();
            pageAction.ExecuteModal();
            Form form = pageAction.Form;
            form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
            {
                QuerySaveForm form1 = sender1 as QuerySaveForm;
                // Ok is always cancelled, so the dialog stays open: an empty name shows a message,
                // a name already in use shows another, and otherwise the schema is saved and the
                // dialog closed.
                e1.Cancel = true;
                if (string.IsNullOrWhiteSpace(form1.QueryName.Value as string))
                {
                    MessageBox.Show("请输入自定义查询名称，或已输入名称不符合规范！");
                    return;
                }
                // Reloads the schema list once the save call returns, whatever flag it reports.
                WebServiceSucceedEventHandler<bool> executedSqlHandler = new WebServiceSucceedEventHandler<bool>(delegate(bool isSuccess)
                {
                    this.ReLoadSchemaList();
                });
                this.Service.IsExistedQueryName(form1.QueryName.Value.ToString(), delegate(bool isExisted)
                {
                    if (isExisted)
                    {
                        MessageBox.Show("您输入的自定义查询名称相同，请重新输入！");
                        return;
                    }
                    this.Service.SaveQuerySchema(form1.QueryName.Value.ToString(), this.QueryModuleId, form1.IsPublic.IsChecked, this._dynPropVals, this._generatedDetails, executedSqlHandler);
                    // The dialog closes as soon as the save request has been sent, without waiting
                    // for its reply.
                    form1.Close();
                });
            });
        }

        internal void DeleteQuerySchema(object sender, EventArgs e)
        {
            // A schema must be selected. After the user confirms, its id is parsed from the
            // drop-down value and the list is reloaded when the service replies.
            if (this.Form.QuerySchema.Value == null || this.Form.QuerySchema.Value.ToString() == "")
            {
                MessageBox.Show("请选择查询方案！");
                return;
            }
            string hint = "你是否确定要删除该查询方案？";
            MessageBox.Confirm(hint, delegate(bool v)
            {
                if (v)
                {
                    this.Service.DeleteQueryShema(int.Parse(this.Form.QuerySchema.Value.ToString()), delegate(bool state)
                    {
                        this.ReLoadSchemaList();
                    });
                }
            });
        }


        /// <summary>
        /// Button handler that passes straight to the private reset below.
        /// </summary>
        internal void ClearQueryValue(object sender, EventArgs e)
        {
            this.ClearQueryValue();
        }


        /// <summary>
        /// Resets each built control. Enabled editors are set to null and enabled selectors get
        /// empty text; a disabled selector also disables its include box. Drop-downs return to
        /// their first item, and enabled grids uncheck every row except those whose value is in the
        /// field's enabled entry. Finally, enabled include boxes are unchecked.
        /// </summary>
        private void ClearQueryValue() 
        {
            EditControl ctr;
            CheckBox checkBox;
            foreach (HashObject item in this._controlBuilder.QueryItems)
            {
                // Rows without a checkbox, such as bit fields, get a throwaway box so the code
                // below can run unchanged.
                checkBox = item.GetValue<CheckBox>("checkbox",new CheckBox());
                ctr = item["control"] as EditControl;
                if (ctr != null)
                {
                    if (ctr.IsEnabled)
                        ctr.Value = null;
                }
                if (ctr is XWSelectorEdit)
                {
                    if ((ctr as XWSelectorEdit).IsEnabled)
                    {
                        (ctr as XWSelectorEdit).Text = "";
                    }    
                    else
                    {
                        checkBox.IsEnabled = false;
                    }
                }
                else if (item["control"] is DropDownEdit)
                {
                    item.GetValue<DropDownEdit>("control").SelectedIndex = 0;
                }
                else if (item["control"] is DataGrid)
                {
                    DataGrid dg = item["control"] as DataGrid;

                    if(!dg.IsEnabled)
                    {
                        // A disabled grid is skipped entirely, including the include-box reset at
                        // the end of the loop.
                        continue;
                    }
                    IList list = dg.DataSource;
                    string controlParam = item.GetValue<string>("controlparam", "");
                    string[] ControlParam = controlParam.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    string enableStr="";
                    foreach(var item1 in ControlParam)
                    {
                        // If several entries contain "enabled", the last one wins. Rows whose
                        // value occurs in that text keep their check state.
                        if(item1.ToLower().Contains("enabled"))
                            enableStr = item1.Split(new string[] { "==" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    }
                    foreach (HashObject dgItem in list)
                    {
                        if(!enableStr.Contains(dgItem.GetValue<string>("value","")))
                            dgItem["checked"] = false;
                    }
                    dg.DataSource = list;
                }

                if (checkBox.IsEnabled)
                    checkBox.IsChecked = false;
            }
        }

        private void Form_Ok(object sender, CancelEventArgs e)
        {            
        }
        
        /// <summary>
        /// CheckValues calls it with the control and checkbox dictionaries; returning false stops
        /// the query.
        /// </summary>
        public QueryControlExtHandler QueryValueValidator;
        /// <summary>
        /// 每个控件项的初始化事件
        /// </summary>
        public QueryControlExtHandler QueryItemInitHander;
        /// <summary>
        /// 每个控件项变化后触发的事件
        /// </summary>
        public QueryControlExtHandler ChangeQueryItem;
        /// <summary>
        /// 每个控件项变化前触发的事件
        /// </summary>
        public QueryControlExtHandler ChangingQueryItem;
        /// <summary>
        /// 更新查询控件列表
        /// </summary>
        public UpdateQueryItemHandler UpdateQueryItem;
        /// <summary>
        /// 执行检索方法
        /// </summary>
        public QueryExtFunction PerformQueryFunction;
        /// <summary>
        /// 窗体的初始化加载
        /// </summary>
        public QueryExtFunction QueryExtInitializer;
        /// <summary>
        /// 将界面嵌入大任务界面的方法
        /// </summary>
        public QueryExtFunction EmbededExtHandler;
        /// <summary>
        /// 将界面恢复到单独窗口界面的方法
        /// </summary>
        public QueryExtFunction UnEmbededExtHandler;

        /// <summary>
        /// 检查值
        /// </summary>
        private bool CheckValues()
        {
            if (this.QueryValueValidator != null)
            {
                // Without a validator, every input passes.
                return this.QueryValueValidator(this._controlBuilder.QueryControlDict, this._controlBuilder.QueryCheckBoxDict);
            }
            return true;
        }

        /// <summary>
        /// 动态生成where语句
        /// </summary>
        /// <returns></returns>
        private string GenerateWhereSql()
        {
            // Builds a fragment of " and ..." clauses, one for each built item that has a
            // non-empty value and a checked include box. Columns are qualified with the alias A,
            // so the caller's query must use that alias. The result starts with " and ", or is
            // empty.
            string whereSql = "";//生成的Sql语句
            EditControl ctr;
            CheckBox checkBox = new CheckBox();
            checkBox.IsChecked = true;
            bool state = false;
            foreach (HashObject item in this._controlBuilder.QueryItems)
            {
                ctr = item["control"] as EditControl;
                if (ctr != null)
                {             
                    // Empty means null or empty text. A bit checkbox whose Value is null still
                    // counts when IsCheckedEx has a value. Items whose control is not an
                    // EditControl skip this test.
                    if (ctr.Value == null)
                    {
                        if (ctr is CheckBox)
                        {
                            if (!((ctr as CheckBox).IsCheckedEx.HasValue))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (string.IsNullOrEmpty(ctr.Value.ToString()))
                        continue;
                }
                // Items with no row checkbox use the local box, which is checked, so a bit field
                // is included whenever it is set.
                state = item.GetValue<CheckBox>("checkbox", checkBox).IsChecked;
                if (!state)
                    continue;
                whereSql += " and ";
                switch (item["controltype"].ToString().ToUpper())
                {
                    case "TC":
                        switch (item["datatype"].ToString().ToLower())
                        {
                            case "char":
                            case "nchar":
                            case "varchar":
                            case "nvarchar":
                            case "text":
                            case "ntext":
                                // For text TC values, quotes are doubled and commas become "','",
                                // then the whole is wrapped in quotes, so "a,b" becomes 'a','b'
                                // inside the IN list. Other TC types are inserted unquoted.
                                string _str = ctr.Value.ToString().Replace("'", "''");
                                _str = _str.Replace(",", "','");
                                _str = "'" + _str + "'";
                                whereSql += " A.[" + item["fieldname"] + "] in (" + _str + ") ";
                                break;
                            default:
                                whereSql += " A.[" + item["fieldname"] + "] in (" + ctr.Value.ToString() + ") ";
                                break;
                        }
                        break;

                    case "CHECKBOXLIST":                        
                        // The check-list values are joined by ArrayToSplitStr, with quotes doubled
                        // and commas expanded. For example, [x, y] gives A.[f] in ('x','y').
                        if ((((object[])ctr.Value).Length > 0))
                            whereSql += "A.[" + item["fieldname"].ToString() + "] in ('" + this.ArrayToSplitStr((object[])ctr.Value).Replace("'", "''").Replace(",", "','") + "')";
                        break;
                    case "DRAGABLECHECKBOXLIST":
                        DataGrid dg = item["control"] as DataGrid;
                        string values = GetDragableCheckBoxListValue(dg, "checked", "value");
                        if (values != "")
                            whereSql += "A.[" + item["fieldname"].ToString() + "] in ('" + values.Replace("'", "''").Replace(",", "','") + "')";
                        break;
                    case "RADIOBUTTONLIST":
                        break;
                    default:
                        switch (item["datatype"].ToString().ToLower())
                        {
                            // int fields use plain equality and take no '~' range.
                            case "int":
                                whereSql += " A.[" + item["fieldname"] + "] = " + ctr.Value.ToString() + " ";
                                break;
                            case "bigint":
                            case "smallint":
                            case "tinyint":
                            case "float":
                            case "numeric":
                                // The other numeric types accept '~' ranges. "10~20" gives between
                                // 10 and 20; "~20" uses the fixed lower constant; "10~" uses the
                                // fixed upper constant; "10" gives equality.
                                string[] _numericStr = ctr.Value.ToString().Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);

                                if (_numericStr.Length == 2)
                                {
                                    whereSql += " A.[" + item["fieldname"] + "] between " + _numericStr[0] + " and " + _numericStr[1] + " ";
                                }
                                else if (ctr.Value.ToString().StartsWith("~"))
                                {
                                    whereSql += " A.[" + item["fieldname"] + "] between -2147483688 and " + _numericStr[0] + " ";
                                }
                                else if (ctr.Value.ToString().EndsWith("~"))
                                {
                                    whereSql += " A.[" + item["fieldname"] + "] between " + _numericStr[0] + " and 2147483688 ";
                                }
                                else
                                {
                                    whereSql += " A.[" + item["fieldname"] + "] = " + _numericStr[0] + " ";
                                }
                                break;                            
                            case "char":
                            case "nchar":
                            case "varchar":
                            case "nvarchar":
                            case "text":
                            case "ntext":
                                // Text fields use LIKE with the user's text, quotes doubled. Any
                                // wildcard characters the user types pass through unchanged.
                                whereSql += " A.[" + item["fieldname"] + "] like '" + ctr.Value.ToString().Replace("'", "''") + "' ";
                                break;
                            case "bit":
                                // A bit value is compared with the string form of IsCheckedEx, for
                                // example 'True'.
                                whereSql += " A.[" + item["fieldname"] + "] = '" + (ctr as CheckBox).IsCheckedEx + "' ";
                                break;
                            case "datetime":
                                whereSql += " A.[" + item["fieldname"] + "] = '" + ctr.Value.ToString().Replace("'", "''") + "' ";
                                break;
                            case "date":
                                whereSql += " A.[" + item["fieldname"] + "] = '" + ctr.Value.ToString().Replace("'", "''") + "' ";
                                break;
                        }
                        break;
                }
            }
            return whereSql;
        }

        private string GetDragableCheckBoxListValue(DataGrid dg, string checkField, string valueField)
        {
            // Reads the rows in their current grid order and joins the valueField of the checked
            // rows with commas. For example, checked rows a and c give "a,c", and no checked rows
            // give "".
            IList dataSource = dg.SaveData();
            string values = "";
            foreach (HashObject data in dataSource)
            {
                if (data.GetValue<bool>(checkField, false))
                    values += data.GetValue<string>(valueField) + ",";
            }
            if (values != "")
                values = values.Substring(0, values.Length - 1);
            return values;
        }


        private string GetDragableCheckBoxListSourceData(DataGrid dg, string textField, string valueField)
        {
            IList dataSource = dg.SaveData();
            string values = "";
            foreach (HashObject data in dataSource)
            {
                // Writes every row in its current order as text, separator, value and a comma,
                // with a trailing comma. The builders and FillValue split this same format, so the
                // saved row order is restored.
                values += data.GetValue<string>(textField) + "★◎♂" + data.GetValue<string>(valueField) + ",";
            }
            return values;
        }

        /// <summary>
        /// Produces the schema detail rows for saving. Every built item with a value is saved
        /// together with its include state, so unchecked items are kept, unlike in the SQL and hash
        /// builders. Dynamic TC items go into dynValues instead.
        /// </summary>
        private IList GenerateDetails(out string dynValues)
        {
            IList details = new HashObjectList();
            dynValues = "";
            EditControl ctr;
            bool state = false;
            foreach (HashObject item in this._controlBuilder.QueryItems)
            {
                ctr = item["control"] as EditControl;
                if (ctr != null)
                {
                    if (ctr.Value == null)
                    {
                        if (ctr is CheckBox)
                        {
                            if (!((ctr as CheckBox).IsCheckedEx.HasValue))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (string.IsNullOrEmpty(ctr.Value.ToString()))
                        continue;
                }
                // Rows without a checkbox are read through a new default CheckBox.
                state = item.GetValue<CheckBox>("checkbox", new CheckBox()).IsChecked;
                switch (item["controltype"].ToString().ToUpper())
                {
                    case "TC":
                        if (!(item.GetValue<bool>("isdyn", false)))
                            details.Add(SchemaDetail(item["queryfieldid"], ctr.Value.ToString() + "|||" + (ctr as XWSelectorEdit).Text.ToString(), string.Empty, state));
                        else
                        {
                            dynValues += string.Format("{0}={1};", item["fieldname"].ToString(), ctr.Value.ToString() + "|||" + (ctr as XWSelectorEdit).Text.ToString());
                        }
                        break;
                    case "CHECKBOXLIST":
                        // A check list is saved as a comma list without quotes, and only when
                        // something is chosen.
                        if ((((object[])ctr.Value).Length > 0))
                            details.Add(SchemaDetail(item["queryfieldid"], this.ArrayToSplitStr((object[])ctr.Value), string.Empty, state));
                        break;
                    case "DRAGABLECHECKBOXLIST":
                        DataGrid dg = item["control"] as DataGrid;
                        string values = GetDragableCheckBoxListValue(dg, "checked", "value");
                        string sourceValues = GetDragableCheckBoxListSourceData(dg, "text", "value");
                        // Draggable lists are always saved, even with nothing checked, so their
                        // row order is kept in sourceValues.
                        details.Add(SchemaDetail(item["queryfieldid"], values, sourceValues, state));
                        break;
                    case "RADIOBUTTONLIST":
                        RadioButtonList radioList = item["control"] as RadioButtonList;
                        // The radio list's Value is saved as text.
                        string radioListValue = radioList.Value.ToString();
                        details.Add(SchemaDetail(item["queryfieldid"], radioListValue, "", state));
                        break;
                    default:
                        switch (item["datatype"].ToString().ToLower())
                        {
                            case "int":
                            case "bigint":
                            case "smallint":
                            case "tinyint":
                            case "float":
                            case "numeric":
                                details.Add(SchemaDetail(item["queryfieldid"], ctr.Value.ToString(), string.Empty, state));
                                break;
                            case "char":
                            case "nchar":
                            case "varchar":
                            case "nvarchar":
                            case "text":
                            case "ntext":
                                details.Add(SchemaDetail(item["queryfieldid"], ctr.Value.ToString(), string.Empty, state));
                                break;
                            case "bit":
                                details.Add(SchemaDetail(item["queryfieldid"], (ctr as CheckBox).IsCheckedEx.ToString(), string.Empty, state));
                                break;
                            case "datetime":
                            case "date":
                            case "time":
                                details.Add(SchemaDetail(item["queryfieldid"], ctr.Value.ToString(), string.Empty, state));
                                break;
                        }
                        break;
                }
            }
            return details;
        }

        /// <summary>
        /// 方案的一项明细：查询项Id、值、基础数据和是否选中
        /// </summary>
        private static HashObject SchemaDetail(object queryFieldId, string value, string baseData, bool ifChoose)
        {
            return new HashObject(new string[] { "queryfieldid", "queryfieldvalue", "basedata", "ifchoose" }, new object[] { queryFieldId, value, baseData, ifChoose });
        }


        /// <summary>
        /// 将列表转换为逗号分隔的字符串
        /// </summary>
        private string ArrayToSplitStr(IList list)
        {
            // A null list gives null and an empty list gives "". For example, [1, 2] gives "1,2".
            if (list == null)
                return null;
            string result = "";
            foreach (object each in list)
            {
                result += each.ToString() + ",";
            }
            if (result == "")
                return result;
            return result.Substring(0, result.Length - 1);
        }

        /// <summary>
        /// 动态生成数据对象
        /// </summary>
        /// <returns></returns>
        private HashObject GenerateHashObject()
        {
            // Builds the key-value result and, as a side effect, GeneratedExtData. For each item
            // with a value it records "<field>__ischecked__", and for draggable lists it also
            // records "<field>__basedata__" with the current row order. LoadValue(list, extData)
            // feeds this back to FillValue.
            HashObject hashObject = new HashObject();//具备各自类型的数据对象
            HashObject hashExtObject = new HashObject();//具备外部界面信息的数据对象
            EditControl ctr;
            CheckBox checkBox = new CheckBox();
            checkBox.IsChecked = true;
            bool state = false;
            foreach (HashObject item in this._controlBuilder.QueryItems)
            {
                ctr = item["control"] as EditControl;
                if (ctr != null)
                {
                    if (ctr.Value == null)
                    {
                        if (ctr is CheckBox)
                        {
                            if (!((ctr as CheckBox).IsCheckedEx.HasValue))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (string.IsNullOrEmpty(ctr.Value.ToString()))
                        continue;
                }
                state = item.GetValue<CheckBox>("checkbox", checkBox).IsChecked;
                hashExtObject.Add(item.GetValue<string>("fieldname") + "__ischecked__", state);
                // An unchecked item still gets its __ischecked__ entry before it is skipped.
                if (!state && this._isGenerateValue)
                    continue;
                
                switch (item["controltype"].ToString().ToUpper())
                {
                    case "TC":
                        switch (item["datatype"].ToString().ToLower())
                        {
                            case "char":
                            case "nchar":
                            case "varchar":
                            case "nvarchar":
                            case "text":
                            case "ntext":
                                string _str = ctr.Value.ToString();
                                _str = _str.Replace(",", "','");
                                _str = "'" + _str + "'";
                                // Text TC values are quoted for an IN list. RequireTcText appends
                                // "|||" and the text shown in the selector.
                                if (this.RequireTcText)
                                    hashObject.Add(item["fieldname"].ToString(), _str + "|||" + (ctr as XWSelectorEdit).Text);
                                else
                                    hashObject.Add(item["fieldname"].ToString(), _str);
                                break;
                            default:
                                if (this.RequireTcText)
                                    hashObject.Add(item["fieldname"].ToString(), ctr.Value.ToString() + "|||" + (ctr as XWSelectorEdit).Text);
                                else
                                    hashObject.Add(item["fieldname"].ToString(), ctr.Value.ToString());
                                break;
                        }
                        break;
                    case "CHECKBOXLIST":
                        if ((((object[])ctr.Value).Length > 0))
                        {
                            hashObject.Add(item["fieldname"].ToString(), this.ArrayToSplitStr((object[])ctr.Value));
                            // Check lists add a "__notusequery__<field>__text__" entry holding the
                            // visible text alongside the value list.
                            hashObject.Add("__notusequery__" + item["fieldname"].ToString() + "__text__", (ctr as CheckBoxList).Text);
                        }
                        break;
                    case "DRAGABLECHECKBOXLIST":
                        DataGrid dg = item["control"] as DataGrid;
                        string values = GetDragableCheckBoxListValue(dg, "checked", "value");
                        string texts = this.GetDragableCheckBoxListValue(dg, "checked", "text");
                        if (values != "")
                        {
                            hashObject.Add(item["fieldname"].ToString(), values);
                            hashObject.Add("__notusequery__" + item["fieldname"].ToString() + "__text__", texts);
                        }
                        // The row order is recorded even when nothing is checked, so a later
                        // LoadValue restores the arrangement.
                        hashExtObject.Add(item["fieldname"].ToString() + "__basedata__", this.GetDragableCheckBoxListSourceData(dg, "text", "value"));
                        break;
                    case "RADIOBUTTONLIST":
                        RadioButtonList radioList = item["control"] as RadioButtonList;
                        hashObject.Add(item["fieldname"].ToString(), radioList.Value);
                        break;
                    default:
                        switch (item["datatype"].ToString().ToLower())
                        {
                            case "int":
                            case "bigint":
                            case "smallint":
                            case "tinyint":
                            case "float":
                            case "numeric":
                                string[] _numericStr = ctr.Value.ToString().Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
                                if (_numericStr.Length == 2)
                                {
                                    // Ranges become <field>_s and <field>_e keys, while a single
                                    // number keeps the plain field key. For example, "10~20" gives
                                    // f_s 10 and f_e 20.
                                    hashObject.Add(item["fieldname"].ToString() + "_s", _numericStr[0]);
                                    hashObject.Add(item["fieldname"].ToString() + "_e", _numericStr[1]);
                                }
                                else if (ctr.Value.ToString().StartsWith("~"))
                                {
                                    hashObject.Add(item["fieldname"].ToString() + "_s", "-2147483688");
                                    hashObject.Add(item["fieldname"].ToString() + "_e", _numericStr[0]);
                                }
                                else if (ctr.Value.ToString().EndsWith("~"))
                                {
                                    hashObject.Add(item["fieldname"].ToString() + "_s", _numericStr[0]);
                                    hashObject.Add(item["fieldname"].ToString() + "_e", "2147483688");
                                }
                                else
                                {
                                    hashObject.Add(item["fieldname"].ToString(), _numericStr[0]);
                                }
                                break;
                            case "char":
                            case "nchar":
                            case "varchar":
                            case "nvarchar":
                            case "text":
                            case "ntext":
                                // Text values have their quotes doubled here too. Bit, date,
                                // datetime and time pass their value through without changes.
                                hashObject.Add(item["fieldname"].ToString(), ctr.Value.ToString().Replace("'", "''"));
                                break;
                            case "bit":
                                hashObject.Add(item["fieldname"].ToString(), (ctr as CheckBox).IsCheckedEx.Value);
                                break;
                            case "datetime":
                                hashObject.Add(item["fieldname"].ToString(), ctr.Value);
                                break;
                            case "date":
                                hashObject.Add(item["fieldname"].ToString(), ctr.Value);
                                break;
                            case "time":
                                hashObject.Add(item["fieldname"].ToString(), ctr.Value);
                                break;
                        }
                        break;
                }
            }
            this.GeneratedExtData = hashExtObject;
            return hashObject;
        }

        private void ReLoadSchemaList()
        {
            // The reply arrives asynchronously. The selection is cleared before the items are
            // replaced, and each schema becomes an item with its id as value and its name as text.
            // A null reply leaves the list as it was.
            this.Service.GetSchemaList(this.QueryModuleId, delegate(IList list)
            {
                if (list != null)
                {
                    HashObject data;
                    ListItem item;
                    this.Form.QuerySchema.SelectedIndex = -1;
                    this.Form.QuerySchema.Items.Clear();
                    foreach (object each in list)
                    {
                        data = each as HashObject;
                        item = new ListItem();
                        item.Value = data["queryschemaid"];
                        item.Text = data["schemaname"].ToString();
                        this.Form.QuerySchema.Items.Add(item);
                    }
                }
            });
        }

        internal void Ok_Click(object sender, EventArgs e)
        {
            // The standalone query path runs only when PerformQueryFunction is set.
            if (this.PerformQueryFunction != null)
            {
                try
                {
                    // SaveData runs the controls' validation; any exception ends the click without
                    // a message.
                    this.Form.SaveData();
                }
                catch
                {
                    return;
                }
                if (this.CheckValues())
                {
                    // The where SQL is built first, then the hash object, which also replaces
                    // GeneratedExtData. Both are ready before the callback reads them.
                    this.GeneratedWhereSql = this.GenerateWhereSql();
                    this.GeneratedHashObject = this.GenerateHashObject();
                    this.PerformQueryFunction(this);
                }
            }
        }

        internal void ExtBtn_Click(object sender, EventArgs e)
        {
            
            // Hands control back to the caller to restore the standalone window, when such a
            // handler is set.
            if (this.UnEmbededExtHandler!=null)
            {
                this.UnEmbededExtHandler(this);
            }
        }

        /// <summary>
        /// The embedded confirm path: same validation and generation as Ok_Click, but it closes
        /// through DoOk instead of calling PerformQueryFunction.
        /// </summary>
        internal void Ok_Click2(object sender, EventArgs e)
        {
            try
            {
                this.Form.SaveData();
            }
            catch
            {
                return;
            }
            if (this.CheckValues())
            {
                this.GeneratedWhereSql = this.GenerateWhereSql();
                this.GeneratedHashObject = this.GenerateHashObject();
                this.Form.DoOk();
            }
        }


        /// <summary>
        /// Callers must set QueryModuleId, AddDynamicProp and RequireTcText before use, because
        /// their getters unbox values from PageParams.
        /// </summary>
        public CommonQueryAction(CommonQueryForm form) : base(form) { }

        public CommonQueryAction() { }

        protected override CommonQueryForm CreateForm()
        {
            // The form layout is loaded from the GAML resource SysUtils/CommonQuery.gaml.
            return GamlReader.LoadForm<CommonQueryForm>("SysUtils/CommonQuery.gaml");
        }
    }
}
