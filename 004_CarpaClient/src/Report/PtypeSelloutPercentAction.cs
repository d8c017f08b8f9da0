/*
 * Builds the product sell-out rate report. It defines the grid columns: three product category
 * levels, product, color, size, eight hidden assist fields, grouped retail, sales, distribution
 * and purchase quantities, and a sell-out percentage. It also sets query defaults and checks the
 * query values. Before each refresh, SetRptGridBeforeRefresh joins the dimension fields picked in
 * dlistfield with the fixed measure list from GetShowFieldsB. GetShowFieldsA expands the category
 * entry into ptypeid1..N. Only columns whose DataField appears in that joined list are shown,
 * through ColumnDisplay and ColumnHide. The chart selectors offer the same measure keys, and
 * Grid_BeforeDataBind resets cell merging every time data is bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Serialization;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaClient.Controls;
using CarpaClient.Help;
using CarpaClient.SysUtils;
using DalreMex.Base;
using DalreMex.SysUtils;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// 商品售罄率报表
    /// </summary>
    public class PtypeSelloutPercentAction : ReportTemplateAction
    {
        /// <summary>
        /// Runs the base setup, then registers ptypeid2, ptypeid3, ptypeid, colorid and sizeid as
        /// initially hidden; ptypeid1 is not registered here. It also hooks the merge handler to
        /// the grid's data binding.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // 显示列
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);

            // Each call to Initialize adds one more subscription. The handler runs before every
            // bind, so merge settings are recomputed for each new result set rather than kept from
            // the last one.
            Grid.BeforeDataBind += Grid_BeforeDataBind;
        }

        /// <summary>
        /// Turns AutoMerge on only for visible columns whose ColumnName contains "$" (super header)
        /// or "assist", and only when rows exist. Every other column is set back to false, so a
        /// column merged for an earlier result stops merging once it is hidden or the result is
        /// empty. Example: with 5 rows, a visible assist2 merges, while a hidden assist3 and the
        /// ptypeid1 column do not.
        /// </summary>
        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // The row count is read once and drives both the merge decision in the loop and
            // DefaultRowCount below.
            int dataRowCount = Grid.DataSource.Count;
            foreach (Column column in Grid.Columns)
            {
                if (column.IsVisible && column.ColumnName.Contains("$") && dataRowCount!=0)//超级表头
                {
                    column.AutoMerge = true;
                }
                else if (column.IsVisible && column.ColumnName.Contains("assist") && dataRowCount != 0)//辅助字段
                {
                    column.AutoMerge = true;
                }
                else
                {
                    column.AutoMerge = false;
                }
            }
            // DefaultRowCount always ends up equal to the bound row count: 0 rows gives 0, and 12
            // rows gives 12.
            Grid.DefaultRowCount = dataRowCount == 0 ? 0 : dataRowCount;
        }
    
        /// <summary>
        /// Constant identifier the base template reads through this override.
        /// </summary>
        protected override string DataProcName
        {
            get { return "PtypeSelloutPercent"; }
        }

        /// <summary>
        /// Declares every report column in display order; group headers carry only a caption and
        /// children. The DataField values are what SetRptGridBeforeRefresh matches against the show
        /// list, so a column whose DataField is missing from GetShowFieldsA or GetShowFieldsB
        /// output is hidden at refresh. The list goes to FzDrpGridUtils.AppendColumnByUser first,
        /// then AddPtypeAssists runs on the same grid.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            IList cs = new List<TorvoDexColumnBase>()
                           {
                               new TorvoDexColumnBase()
                                   {
                                       // Category levels 1 to 3 use DataFields ptypeid1..ptypeid3.
                                       // These are exactly the names GetShowFieldsA produces for
                                       // the selected level count, so a further level would need a
                                       // matching column here and a matching name there.
                                       TypeName = "ptype",
                                       DataField = "ptypeid1",
                                       DisplayCaptions = "商品类别1编号,商品类别1名称",
                                       DisplayFields = "pusercode,pfullname",
                                       ColumnName = "ptypeid1",
                                       IsVisible = true,
                                       ColumnType = typeof (XWBaseInfoColumn).ToString()
                                   },
                               new TorvoDexColumnBase()
                                   {
                                       TypeName = "ptype",
                                       DataField = "ptypeid2",
                                       DisplayCaptions = "商品类别2编号,商品类别2名称",
                                       DisplayFields = "pusercode,pfullname",
                                       ColumnName = "ptypeid2",
                                       IsVisible = true,
                                       ColumnType = typeof (XWBaseInfoColumn).ToString()
                                   },
                               new TorvoDexColumnBase()
                                   {
                                       TypeName = "ptype",
                                       DataField = "ptypeid3",
                                       DisplayCaptions = "商品类别3编号,商品类别3名称",
                                       DisplayFields = "pusercode,pfullname",
                                       ColumnName = "ptypeid3",
                                       IsVisible = true,
                                       ColumnType = typeof (XWBaseInfoColumn).ToString()
                                   },
                               new TorvoDexColumnBase()
                                   {
                                       TypeName = "ptype",
                                       DataField = "ptypeid",
                                       DisplayFields = "pusercode,pfullname",
                                       ColumnName = "ptype",
                                       IsVisible = true,
                                       ColumnType = typeof (XWBaseInfoColumn).ToString()
                                   },
                               new TorvoDexColumnBase()
                                   {
                                    TypeName = "pctype",
                                    DataField = "colorid",
                                    DisplayFields = "pcusercode,pcfullname",
                                    ColumnName = "colorid",
                                    IsVisible = true,
                                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                                   },
                               new TorvoDexColumnBase()
                                   {
                                       TypeName = "pstype",
                                       DataField = "sizeid",
                                       DisplayFields = "psusercode,psfullname",
                                       ColumnName = "sizeid",
                                       IsVisible = true,
                                       ColumnType = typeof (XWBaseInfoColumn).ToString()
                                   },
                               new TorvoDexColumnBase()
                               {
                                   DataField = "assist1",
                                   ColumnName = "assist1",
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                               },
                               new TorvoDexColumnBase()
                               {
                                   DataField = "assist2",
                                   ColumnName = "assist2",
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                               } ,
                               new TorvoDexColumnBase()
                               {
                                   DataField = "assist3",
                                   ColumnName = "assist3",
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                               },
                               new TorvoDexColumnBase()
                               {
                                   DataField = "assist4",
                                   ColumnName = "assist4",
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                               } ,
                               new TorvoDexColumnBase()
                               {
                                   DataField = "assist5",
                                   ColumnName = "assist5",
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                               } ,
                               new TorvoDexColumnBase()
                               {
                                   DataField = "assist6",
                                   ColumnName = "assist6",
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                               },
                               new TorvoDexColumnBase()
                               {
                                   DataField = "assist7",
                                   ColumnName = "assist7",
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                               } ,
                               new TorvoDexColumnBase()
                               {
                                   DataField = "assist8",
                                   ColumnName = "assist8",
                                   IsVisible = false,
                                   ColumnType = typeof(TextColumn).ToString()
                               },
                               #region 报表自定义分组栏
                               new TorvoDexColumnBase()
                               {
                                   Caption = "零售",
                                   ColumnName = "ls",
                                   IsVisible = true,
                                   ColumnType = typeof(Column).ToString(),
                                   Children = new List<TorvoDexColumnBase>()
                                   {
                                       new TorvoDexColumnBase()
                                           {
                                               // The retail group holds quantity, returns and
                                               // actual retail. The keys lsqty, lsthqty and sjlsqty
                                               // also appear in GetShowFieldsB and in the Y-axis
                                               // selector. Where the grid gives these child columns
                                               // a Parent, ColumnDisplay and ColumnHide toggle only
                                               // their DesignVisible.
                                               Caption = "零售数量",
                                               TypeName = "qty",
                                               DataField = "lsqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           },                                       
                                       new TorvoDexColumnBase()
                                           {
                                               Caption = "零售退货",
                                               TypeName = "qty",
                                               DataField = "lsthqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           },
                                       new TorvoDexColumnBase()
                                           {
                                               Caption = "实际零售",
                                               TypeName = "qty",
                                               DataField = "sjlsqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           }

                                   }
                               },
                               new TorvoDexColumnBase()
                               {
                                   Caption = "销售",
                                   ColumnName = "xs",
                                   IsVisible = true,
                                   ColumnType = typeof(Column).ToString(),
                                   Children = new List<TorvoDexColumnBase>()
                                   {
                                       new TorvoDexColumnBase()
                                           {
                                               // The sales group's keys xsqty, xsthqty and sjxsqty
                                               // must stay identical to the entries in
                                               // GetShowFieldsB and InitChartYSelectorItems, or the
                                               // column is hidden and the chart key points nowhere.
                                               Caption = "销售数量",
                                               TypeName = "qty",
                                               DataField = "xsqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           },
                                       new TorvoDexColumnBase()
                                           {
                                               Caption = "销售退货",
                                               TypeName = "qty",
                                               DataField = "xsthqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           },
                                           new TorvoDexColumnBase()
                                           {
                                               Caption = "实际销售",
                                               TypeName = "qty",
                                               DataField = "sjxsqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           }
                                   }
                               },
                               new TorvoDexColumnBase()
                               {
                                   Caption = "加盟配货",
                                   ColumnName = "jmph",
                                   IsVisible = true,
                                   ColumnType = typeof(Column).ToString(),
                                   Children = new List<TorvoDexColumnBase>()
                                   {
                                       new TorvoDexColumnBase()
                                           {
                                               // The franchise distribution group holds shipped,
                                               // returned and actual quantities. Actual outbound
                                               // (sjtotalqty) follows as a top-level column outside
                                               // any group.
                                               Caption = "配货数量",
                                               TypeName = "qty",
                                               DataField = "phqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           },
                                       new TorvoDexColumnBase()
                                           {
                                               Caption = "退货数量",
                                               TypeName = "qty",
                                               DataField = "thqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           },
                                       new TorvoDexColumnBase()
                                           {
                                               Caption = "实际配货",
                                               TypeName = "qty",
                                               DataField = "sjphqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           }
                                   }
                               },
                               new TorvoDexColumnBase()
                               {
                                   Caption = "实际出库",
                                   TypeName = "qty",
                                   DataField = "sjtotalqty",
                                   RoundMode = DataDigits.Digits_QtyRound,
                                   IsVisible = true,
                                   ColumnType = typeof (XWNumberColumn).ToString()
                               
                                   },                     
                               new TorvoDexColumnBase()
                               {
                                   Caption = "采购",
                                   ColumnName = "cg",
                                   IsVisible = true,
                                   ColumnType = typeof(Column).ToString(),
                                   Children = new List<TorvoDexColumnBase>()
                                   {

                                       new TorvoDexColumnBase()
                                           {
                                               // The purchase group holds only purchase and
                                               // purchase-return quantities. Actual inbound
                                               // (cgsjrkqty) and the sell-out percent (sqlpercent,
                                               // two decimals) are separate top-level columns after
                                               // it.
                                               Caption = "采购数量",
                                               TypeName = "qty",
                                               DataField = "cgrkqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           },
                                       new TorvoDexColumnBase()
                                           {
                                               Caption = "采购退货",
                                               TypeName = "qty",
                                               DataField = "cgthqty",
                                               RoundMode = DataDigits.Digits_QtyRound,
                                               IsVisible = true,
                                               ColumnType = typeof (XWNumberColumn).ToString()
                                           }
                                   }
                               },
                                new TorvoDexColumnBase()
                                   {
                                       Caption = "实际入库",
                                       TypeName = "qty",
                                       DataField = "cgsjrkqty",
                                       RoundMode = DataDigits.Digits_QtyRound,
                                       IsVisible = true,
                                       ColumnType = typeof (XWNumberColumn).ToString()
                                   
                                   },
                               new TorvoDexColumnBase()
                                   {
                                       Caption = "售罄率%",
                                       DataField = "sqlpercent",
                                       DecimalScale = 2,
                                       RoundMode = DataDigits.Digits_QtyRound,
                                       IsVisible = true,
                                       ColumnType = typeof (XWNumberColumn).ToString()
                                   
                                   }

                        #endregion
                           };
            // Appends the declared columns to the grid before AddPtypeAssists runs; the assist
            // handling therefore sees a grid that already holds these columns.
            FzDrpGridUtils.AppendColumnByUser(grid, cs);
            AddPtypeAssists(grid);
        }

        //初始化横轴联动选择框的数据
        public override void InitChartXSelectorItems(
            DropDownEdit selector, IHashObject queruData)
        {
            // Only "ptypeid" is accepted as an X-axis key. Any other dimension picked in
            // dlistfield, such as colorid or sizeid, is skipped by the ContainsKey test below.
            IHashObject items = new HashObject();
            items.Add(new[] { "ptypeid" }, new object[] { "商品" });

            HashObjectList list = new HashObjectList();
            // Removes the substring "ptypecategory" before splitting, so category levels never
            // reach the X axis. The empty token this leaves is dropped by RemoveEmptyEntries.
            // Example: "ptypecategory,ptypeid,colorid" becomes ",ptypeid,colorid", which splits to
            // ptypeid and colorid; only ptypeid is kept.
            string dlistField = queruData.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");

            string[] fieldValues = dlistField.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string field in fieldValues)
            {
                if (items.ContainsKey(field))
                {
                    // The showfield is the key's first letter plus "fullname". For "ptypeid" this
                    // gives "pfullname", the full-name field the product column lists in its
                    // DisplayFields.
                    list.Add
                        (
                        new HashObject
                            (
                            new string[] { "text", "key", "showfield" },
                            new object[] { items.GetValue<string>(field), field, string.Format("{0}fullname", field.Substring(0, 1)) }
                            )
                        );
                }
            }

            selector.DataSource = list;
            // Selects the first entry when one exists. The result is -1 when dlistfield did not
            // include ptypeid.
            selector.SelectedIndex = list.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// 初始化纵轴选择框
        /// </summary>
        /// <param name="grid"></param>
        public override void InitChartYSelectorItems(XWGrid grid)
        {
            // Offers the 13 quantity measures as chart series, all unchecked at first. The keys
            // equal the DataFields declared in InitRptGridColumns; sqlpercent is not offered.
            HashObjectList list = new HashObjectList();
            #region 纵轴指标
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "零售数量", "lsqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "零售退货", "lsthqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "实际零售", "sjlsqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "销售数量", "xsqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "销售退货", "xsthqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "实际销售", "sjxsqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "配货数量", "phqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "退货数量", "thqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "实际配货", "sjphqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "实际出库", "sjtotalqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "采购数量", "cgrkqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "采购退货", "cgthqty", false }));
            list.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "实际入库", "cgsjrkqty", false }));
            #endregion

            grid.DataSource = list;
            // With the fixed list this is always 13 rows.
            grid.DefaultRowCount = list.Count > 0 ? list.Count : 0;
        }

        /// <summary>
        /// Recomputes column visibility before every refresh. It clears DrpGrid's visible-column
        /// list, builds a comma-wrapped list of wanted DataFields, and sends each column to
        /// ColumnDisplay or ColumnHide.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();

            // Example: ptypecategory "1,2" and dlistfield "ptypecategory,colorid" yield
            // "colorid,ptypeid1,ptypeid2," from part A, followed by a comma and the measure list
            // from part B. Any square brackets in the values are stripped next.
            string fields = GetShowFieldsA(queryParams) + ',' + GetShowFieldsB(queryParams);
            fields = fields.Replace("[", "");
            fields = fields.Replace("]", "");
            // Wrapping the list in commas makes the IndexOf test below match whole tokens only.
            // ",ptypeid," does not match inside ",ptypeid1,", and empty tokens from doubled commas
            // never match a non-empty DataField.
            fields = ',' + fields + ',';

            foreach (Column column in grid.Columns)
            {
                // Every number column is set to show blank instead of zero, whether it ends up
                // visible or not.
                if (column is XWNumberColumn)
                    ((XWNumberColumn)column).DisplayEmptyForZero = true;

                // The DataField is lowercased and trimmed, but the field list is not, so values
                // coming from queryParams must already be lowercase to match. A column with a null
                // DataField, such as a group header, always goes to ColumnHide.
                if (column.DataField != null && fields.IndexOf(',' + column.DataField.ToLower().Trim() + ',') != -1)
                {
                    ColumnDisplay(grid, column);
                }
                else
                {
                    ColumnHide(grid, column);
                }
            }
        }

        /// <summary>
        /// Sets the query form defaults: ptypecategory is checked in the dlistfield grid, category
        /// level "1" is selected, and the containsstop and dlistfield checkboxes are ticked. With
        /// these defaults, GetShowFieldsA yields ptypeid1, so only the first category level column
        /// shows.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict,
                                                Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Lookup set of dlistfield row values to pre-check; it holds only "ptypecategory", and
            // the stored value is unused.
            IHashObject items = new HashObject
               (
                   new[] { "ptypecategory" },
                   new object[] { "" }
               );
            DataGrid grid = queryControlDict["dlistfield"] as DataGrid;
            // Each saved row whose "value" is in the lookup set gets its "checked" entry set to
            // true; all other rows keep their current state.
            IList dataSource = grid.SaveData();

            foreach (IHashObject item in dataSource)
            {
                if (items.ContainsKey(item.GetValue<string>("value", "")))
                {
                    item["checked"] = true;
                }
            }

            CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            // Preselects category level "1". GetShowFieldsA counts how many levels are selected,
            // not which ones, so this maps to one level column.
            ptypecategory.Value = new object[] { "1" };
            (queryControlDict["containsstop"] as CheckBox).IsChecked = true;
            (queryCheckBoxDict["dlistfield"] as CheckBox).IsChecked = true;

        }

        /// <summary>
        /// 对输入条件栏进行验证(验证上市日期区间同时选择)
        /// </summary>
        /// <returns></returns>
        protected override bool ValidationQueryValue(
            Dictionary<string, Control> queryControlDict,
            Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Runs the base validation first, then applies the launch-date rules for this report.
            base.ValidationQueryValue(queryControlDict, queryCheckBoxDict);
            DateEdit publishtime_s = queryControlDict["publishtime_s"] as DateEdit;
            DateEdit publishtime_e = queryControlDict["publishtime_e"] as DateEdit;

            // Each date's query checkbox mirrors whether its editor holds a value. An empty editor
            // leaves its checkbox unticked.
            if (publishtime_s.Value != null)
                queryCheckBoxDict["publishtime_s"].IsChecked = true;
            else
                queryCheckBoxDict["publishtime_s"].IsChecked = false;

            if (publishtime_e.Value != null)
                queryCheckBoxDict["publishtime_e"].IsChecked = true;
            else
                queryCheckBoxDict["publishtime_e"].IsChecked = false;

            // The condition is true exactly when one launch date is set and the other is empty.
            UIUtils.CheckError((publishtime_s.Value == null && publishtime_e.Value != null) || (publishtime_s.Value != null && publishtime_e.Value == null), "上市开始日期和上市结束日期必须同时选择");
            // Convert.ToDateTime(null) gives DateTime.MinValue. With both dates empty, both sides
            // are MinValue and the comparison is false, so the check only trips when the start
            // date is later than the end date.
            UIUtils.CheckError((Convert.ToDateTime(publishtime_s.Value) > Convert.ToDateTime(publishtime_e.Value)), string.Format("{0}不能大于{1}", publishtime_s.Label, publishtime_e.Label));
            return true;
        }

        /// <summary>
        /// Shows one column. For a top-level base-info column (category, product, color, size), it
        /// updates the base's visibility state and re-adds the DataField to DrpGrid's visible list,
        /// which SetRptGridBeforeRefresh cleared just before. Other top-level columns become
        /// visible directly and are registered as common visible columns. Columns with a Parent
        /// only get DesignVisible.
        /// </summary>
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    if (column is XWNumberColumn)
                        ((XWNumberColumn)column).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else
                column.DesignVisible = true;
        }

        /// <summary>
        /// Hides one column, mirroring ColumnDisplay. Base-info columns only get their visibility
        /// state set to false and need no removal from DrpGrid's list, because it was cleared at
        /// the start of the refresh. Other top-level columns are hidden and unregistered, and
        /// columns with a Parent only lose DesignVisible.
        /// </summary>
        private void ColumnHide(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                    ChangeRptGridColumnVisibleState(column.DataField, false);
                else
                {
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
            else
                column.DesignVisible = false;


        }

        /// <summary>
        /// Returns the dimension DataFields picked in dlistfield. A ptypecategory entry is replaced
        /// by one ptypeid1..ptypeidN name per selected category level.
        /// </summary>
        protected string GetShowFieldsA(IHashObject queryParams)
        {
            string curPtypeCategory = queryParams.GetValue<string>("ptypecategory", "");
            // Only the count of selected levels matters: "1,3" gives 2, which produces ptypeid1
            // and ptypeid2.
            int selectCount = curPtypeCategory.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder ptypeCategoryLevelString = new StringBuilder();
            for (int i = 1; i <= selectCount; i++)
                ptypeCategoryLevelString.Append("ptypeid" + i + ",");


            // The level list is appended only when dlistfield mentions ptypecategory. If none are
            // selected, it falls back to ptypeid1.
            string curDlistFields = queryParams.GetValue<string>("dlistfield", "");
            // Example: "colorid,ptypecategory" with one level becomes
            // "colorid,ptypecategory,ptypeid1,". The comma added by the format lets the Replace
            // below remove ptypecategory even when it was the last entry, leaving
            // "colorid,ptypeid1,".
            curDlistFields = string.Format("{0},{1}",
                                curDlistFields,
                                curDlistFields.IndexOf("ptypecategory") != -1
                                    ? string.IsNullOrEmpty(ptypeCategoryLevelString.ToString()) ? "ptypeid1" : ptypeCategoryLevelString.ToString()
                                    : "");

            curDlistFields = curDlistFields.Replace("ptypecategory,", "");
            curDlistFields.Trim(',');
            return curDlistFields;
        }

        /// <summary>
        /// Fixed list of every measure DataField, so all quantity columns and sqlpercent are shown
        /// on every refresh regardless of the query.
        /// </summary>
        protected string GetShowFieldsB(IHashObject queryParams)
        {
            string showFields = "lsqty,lsthqty,sjlsqty,xsqty,xsthqty,sjxsqty,phqty,thqty,sjphqty,sjtotalqty,cgrkqty,cgthqty,cgsjrkqty,sqlpercent";
            return showFields;
        }
    }
}
