/*
 * Configures a sales statistics report screen on top of ReportTemplateAction. It supplies the data
 * procedure name, builds one employee column and three grouped amount columns, and adjusts the
 * grid before binding, before each refresh and on load. It also extends the query form: when the
 * branch selector's text or the query schema changes, TextChanged rebuilds the sales-type checkbox
 * options and picks the employee selector's parent id. Right after a schema change it restores
 * that schema's saved checks from the service. QueryItemExtHandler must run first, because it
 * stores the control dictionaries that every later handler reads through the shared fields.
 */
using CarpaClient.SysUtils;
using CarpaClient;
namespace SelneFen.Report
{
    using System;
    using System.Dynamic;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media.Animation;
    using System.Collections;
    using System.Collections.Generic;

    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    using DalreMex.Base;
    using DalreMex.SysUtils;

    using SelneFen.Controls;
    using CarpaClient.Controls;

    using Control = System.Windows.Controls.Control;
    using CheckBox = Galbenia.Windows.Controls.CheckBox;
    using Button = Galbenia.Windows.Controls.Button;

    public class SaleGatherStatisticsAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            // Grid is dereferenced right after this call, so it must already be set when the base
            // initialization returns, or wiring the two handlers throws.
            base.Initialize();

            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.Loaded+=new RoutedEventHandler(Grid_Loaded);
        }

        protected override string DataProcName
        {
            // A fixed procedure name handed to the base report template through this override.
            get { return "FZSaleGatherStatistics"; }
        }

        #region DrpGrid响应函数

        /// <summary>
        /// Runs before each bind, so AutoMerge is decided from the row count of the data about to
        /// be shown.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            int rowCount = Grid.DataSource.Count;
            foreach (Column col in Grid.Columns)
            {
                // Only visible columns whose ColumnName contains "$" get AutoMerge, and only when
                // there are rows. Every other column is explicitly switched off, so a flag set on
                // an earlier bind never lingers.
                if (col.IsVisible && col.ColumnName.Contains("$") && rowCount!=0)
                    col.AutoMerge = true;
                else
                    col.AutoMerge = false;
            }

            // Both branches yield rowCount: 0 rows give 0 and 37 rows give 37, so the default row
            // count follows the bound data exactly.
            Grid.DefaultRowCount = rowCount == 0 ? 0 : rowCount;
        }

        #endregion

        #region 动态添加列

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // The employee column reads etypeid and shows user code and full name. Each parent
            // column (sale, return, actual) has five children: cash, bank, voucher, stored-value
            // card and total. Child fields follow prefix_suffix, for example backtotal_card, and
            // these are the same keys InitChartYSelectorItems offers. All children round with
            // Digits_QtyRound.
            List<TorvoDexColumnBase> colList = new List<TorvoDexColumnBase>
            {
            new TorvoDexColumnBase { TypeName = "etype", DataField = "etypeid", DisplayFields = "eusercode,efullname", DisplayCaptions = "职员编号,职员全名", 
                ColumnName = "etype" , IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},

            new TorvoDexColumnBase{ Caption = "销售金额", ColumnName = "saletotal", IsVisible = true, ColumnType = typeof(Column).ToString(), Children = new List<TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase{Caption = "现金", TypeName = "total", DataField = "saletotal_cash", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "银行", TypeName = "total", DataField = "saletotal_bank", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "代金劵", TypeName = "total", DataField = "saletotal_book", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "储值卡", TypeName = "total", DataField = "saletotal_card", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "合计", TypeName = "total", DataField = "saletotal_heji", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()}}},

            new TorvoDexColumnBase{ Caption = "退货金额", ColumnName = "backtotal", IsVisible = true, ColumnType = typeof(Column).ToString(), Children = new List<TorvoDexColumnBase>()
            {              
                new TorvoDexColumnBase{Caption = "现金", TypeName = "total", DataField = "backtotal_cash", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "银行", TypeName = "total", DataField = "backtotal_bank", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "代金劵", TypeName = "total", DataField = "backtotal_book", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "储值卡", TypeName = "total", DataField = "backtotal_card", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "合计", TypeName = "total", DataField = "backtotal_heji", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()}}},


            new TorvoDexColumnBase{ Caption = "实际金额", ColumnName = "total", IsVisible = true, ColumnType = typeof(Column).ToString(), Children = new List<TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase{Caption = "现金", TypeName = "total", DataField = "total_cash", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "银行", TypeName = "total", DataField = "total_bank", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "代金劵", TypeName = "total", DataField = "total_book", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "储值卡", TypeName = "total", DataField = "total_card", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase{Caption = "合计", TypeName = "total", DataField = "total_heji", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()}}},
            };
            // The grid passed in, not the Grid property, receives these columns.
            FzDrpGridUtils.AppendColumnByUser(grid, colList);
        }
        #endregion

        #region 报表刷新前的委托
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // Repeated before every refresh, so each number column present at that moment shows
            // blank instead of 0.
            foreach (Column col in grid.Columns)
            {
                if (col is XWNumberColumn)
                    ((XWNumberColumn)(col as XWNumberColumn)).DisplayEmptyForZero = true;
            }
        }
        #endregion

        #region 报表查询界面的扩展


        /// <summary>
        /// Keys etypeid2, branchid and vchtypeid must exist in the dictionaries, or the lookups
        /// below throw. Both dictionaries are kept in fields for the handlers wired here.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            _queryControlDict = queryControlDict;
            _queryCheckBoxDict = queryCheckBoxDict;
            // The first child form is taken as the query form, so QuerySchema and BtnClear must
            // both be on it.
            DropDownEdit querySchema = Form.ChildForms[0].GetControl<DropDownEdit>("QuerySchema");
            querySchema.Change +=new EventHandler(QuerySchema_Change);
            Button btnClear = Form.ChildForms[0].GetControl<Button>("BtnClear");
            btnClear.Click +=new EventHandler(BtnClear_Click);
            
            //职员的父级查询
            ((XWSelectorEdit)queryControlDict["etypeid2"]).SelectorPageParams["parentcontrolid"] = "00000";
            //机构查询后的委托调用
            XWSelectorEdit xwEditbranch = queryControlDict["branchid"] as XWSelectorEdit;
            // This is attached before the franchise branch is filled in below, so a TextChanged
            // raised by that assignment already reaches the handler.
            xwEditbranch.TextChanged +=new EventHandler(xwEditbranch_TextChanged);

            //销售类型
            CheckBoxList cblvchType = queryControlDict["vchtypeid"] as CheckBoxList;
            IList lvchtypedatasource = new HashObjectList();
            // A franchise login locks the branch selector to its own branch, checks it, and offers
            // only the first two sales types. Any other login also gets the 222-224 option.
            if (AppUtils.IsJmOperator)
            {
                //加盟商登录默认查询零售配货；
                XWSelectorEdit queryBranch = queryControlDict["branchid"] as XWSelectorEdit;
                queryBranch.IsEnabled = false;
                queryBranch.Value = AppUtils.branchid;
                queryBranch.Text = AppUtils.branchname;
                ((ToggleButton)queryCheckBoxDict["branchid"]).IsChecked = true;
                //销售配货有2中状态：现销生成的和工厂配的
                lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "批发", "11-24-45" }));
                lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "零售", "12-100" }));
            }
            else
            {
                //销售配货有2中状态：现销生成的和工厂配的
                lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "批发", "11-24-45" }));
                lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "零售", "12-100" }));
                lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货", "222-224" }));
            }

            // Passing null selects every option, for example both "11-24-45" and "12-100" for a
            // franchise login.
            SetCboValueAndChecked(cblvchType, lvchtypedatasource, null);
            //销售类型查询默认选中
            ((ToggleButton)queryCheckBoxDict["vchtypeid"]).IsChecked = true;
        }

        /// <summary>
        /// Branch text changes and schema changes go through the same rebuild path.
        /// </summary>
        private void xwEditbranch_TextChanged(object sender, EventArgs e)
        {
            TextChanged(sender, e);
        }

        /// <summary>
        /// Only raises a flag. The next TextChanged consumes it, leaves its new option list empty
        /// and resets it. Because of that, SetCboValueAndChecked skips rebinding, and the old
        /// options stay while the selection is replaced.
        /// </summary>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            isClear = true;
        }

        private Dictionary<string, Control> _queryControlDict = null;
        private Dictionary<string, CheckBox> _queryCheckBoxDict = null;
        /// <summary>
        /// Set by the clear button and reset by the first TextChanged after it, so it affects
        /// exactly one rebuild.
        /// </summary>
        private bool isClear = false;
        
        //销售类型只需要在改变查询方案咋设置选中判定，这样避免每次重复查询消耗资源。
        private string QuerySchemaId=string.Empty;
        /// <summary>
        /// Stamps the time before calling TextChanged, so the one-second test there passes and the
        /// saved checks for the new QuerySchemaId are loaded.
        /// </summary>
        private void QuerySchema_Change(object sender, EventArgs e)
        {
            XWSelectorEdit xwEditbranch = _queryControlDict["branchid"] as XWSelectorEdit;
            //记录查询方案选择框改变时的时间
            _qsCheckTime = DateTime.Now;
            QuerySchemaId = (sender as DropDownEdit).Value.ToString();
            TextChanged(xwEditbranch, e);
        }
        //设置查询方案找出对应销售类型的保存设置
        private DateTime _qsCheckTime = Convert.ToDateTime("1900-12-31");
        /// <summary>
        /// _qsCheckTime starts at a fixed past value, so before any schema change the one-second
        /// test fails and a branch edit clears the employee selector.
        /// </summary>
        private void TextChanged(object sender, EventArgs e)
        {
            // Both callers pass the branch selector; an empty selector gives an empty id.
            string vlaue = Convert.ToString((sender as XWSelectorEdit).Value);
            string text = (sender as XWSelectorEdit).Text.ToString();
            //销售类型
            CheckBoxList cblvchType = _queryControlDict["vchtypeid"] as CheckBoxList;
            //职员
            XWSelectorEdit editetype = _queryControlDict["etypeid2"] as XWSelectorEdit;
            //设置销售类型可选项
            IList lvchtypedatasource = new HashObjectList();
            if (!isClear)
            {
                // An id starting with 00004 and a non-empty text gives two options and parent id
                // 00000. Anything else, including an empty id, gives three options and parent id
                // 00001.
                if (vlaue.StartsWith("00004") && !string.IsNullOrEmpty(text))
                {
                    //加盟商查询零售配货，批发配货，
                    lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "批发", "11-24-45" }));
                    lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "零售", "12-100" }));
                    editetype.SelectorPageParams["parentcontrolid"] = "00000";
                }
                else
                {
                    //销售配货有2中状态：现销生成的和工厂配的
                    lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "批发", "11-24-45" }));
                    lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "零售", "12-100" }));
                    lvchtypedatasource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货", "222-224" }));
                    editetype.SelectorPageParams["parentcontrolid"] = "00001";
                }
            }
            else
            {
                // After a clear, no options are added this pass, and the flag is reset for the
                // next call.
                isClear = false;
            }

            object[] vchTypevalue = null;
            
            // This is true only within one second of the stamp made by QuerySchema_Change. For
            // example, a stamp at 10:00:00.2 checked at 10:00:00.7 loads the saved states, while a
            // branch edit two seconds later takes the else branch.
            if (_qsCheckTime.AddSeconds(1) > DateTime.Now)
            {
                // This default stays only when no returned row names this checkbox list. If
                // several rows match, the last one wins.
                vchTypevalue = new object[] { "~!@#" };
                IList displayFields = Service.GetSaleTypeCheckStatus(QuerySchemaId);
                foreach (HashObject checkStatus in displayFields)
                {
                    string fiedName = checkStatus.GetValue<string>("fieldname");
                    string queryFiedValue = checkStatus.GetValue<string>("queryfieldvalue");
                    if (cblvchType.Name.Equals(fiedName))
                    {
                        // The saved value is split on commas, so "11-24-45,12-100" becomes two
                        // checked values.
                        vchTypevalue = queryFiedValue.Split(',');
                    }
                }
            }
            else
            {
                // A plain branch edit empties the employee selector, whose parent id may have just
                // been changed above.
                editetype.Text = null;
                editetype.Value = null;
            }

            // Without a recent schema change, vchTypevalue is still null here, so every option in
            // the new list gets selected.
            SetCboValueAndChecked(cblvchType, lvchtypedatasource, vchTypevalue);
            //销售类型查询默认选中
            ((ToggleButton)_queryCheckBoxDict["vchtypeid"]).IsChecked = true;
        }
        /// <summary>
        /// Options are bound only when the first item has both the text and the value keys;
        /// otherwise the method returns with nothing changed. An empty list skips binding but still
        /// sets Value.
        /// </summary>
        protected void SetCboValueAndChecked(CheckBoxList cboObj, IList dataSource, object[] value)
        {
            if (dataSource != null && dataSource.Count > 0)
            {
                IHashObject hoItem = dataSource[0] as HashObject;
                //如果列表元素中必须有 text 和（value或code）这两个名，否则就不进行绑定，避免异常显示
                if (!hoItem.ContainsKey("text") || !hoItem.ContainsKey("value")) return;
                cboObj.DataSource = dataSource;
                cboObj.DataTextField = "text";
                cboObj.DataValueField = "value";
            }

            // With no explicit values, every option's value is selected: three options give a
            // three-element array, and an empty list gives an empty array.
            if (value == null)
            {
                //如果不指定默认值时候，则默认使用所有的项为缺省值
                object[] tempVal = new object[dataSource.Count];

                for (int index = 0; index < dataSource.Count; index++)
                {
                    tempVal[index] = ((HashObject)dataSource[index]).GetValue<string>("value");
                }

                cboObj.Value = tempVal;
            }
            else
            {
                cboObj.Value = value;
            }
        }

        #endregion

        #region 图表的初始化

        /// <summary>
        /// Offers a single X-axis choice, the employee key etypeid labelled by efullname, and index
        /// 0 selects it.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            HashObjectList dataSelectorList = new HashObjectList();
            dataSelectorList.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "职员", "etypeid", "efullname" }));
            selector.DataSource = dataSelectorList;
            selector.SelectedIndex = 0;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            HashObjectList dataGroupBy = new HashObjectList();
            // These fifteen series use the same keys as the numeric data fields in
            // InitRptGridColumns, so each one maps to a grid field. All of them start unchecked.
            dataGroupBy.Add(new HashObject(new string[] { "text", "key" , "Checked" }, new object[] { "销售金额现金", "saletotal_cash" ,false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "销售金额银行", "saletotal_bank", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "销售金额代金劵", "saletotal_book", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "销售金额储值卡", "saletotal_card", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "销售金额合计", "saletotal_heji", false }));

            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "退货金额现金", "backtotal_cash", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "退货金额银行", "backtotal_bank", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "退货金额代金劵", "backtotal_book", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "退货金额储值卡", "backtotal_card", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "退货金额合计", "backtotal_heji", false }));

            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "实际金额现金", "total_cash", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "实际金额银行", "total_bank", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "实际金额代金劵", "total_book", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "实际金额储值卡", "total_card", false }));
            dataGroupBy.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "实际金额合计", "total_heji", false }));
            grid.DataSource = dataGroupBy;


            // This equals the list count, 15 here.
            grid.DefaultRowCount = dataGroupBy.Count > 0 ? dataGroupBy.Count : 0;
        }



        #endregion

        /// <summary>
        /// Resets the visible set, then re-adds only base-info columns whose lowercased DataField
        /// appears in the comma-wrapped list.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            //根据加载的列，过滤出属于职员的列
            string lowwerFileds = ",etypeid,";
            DrpGrid grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (Column col in grid.Columns)
            {
                // Wrapping both sides in commas makes the match a whole token. For example,
                // ",etypeid," is found, but ",etypeid2," would not be, so only listed fields
                // become visible.
                if (col is XWBaseInfoColumn && lowwerFileds.IndexOf(string.Format(",{0},", col.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(col.DataField);
            }
        }
    }
}
