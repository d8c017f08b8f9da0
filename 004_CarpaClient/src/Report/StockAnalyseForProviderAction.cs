/*
 * Configures a report template action for a supplier-level purchase report. It names the data
 * procedure, builds the grid columns, seeds the query form's defaults and, before each refresh,
 * decides which columns show. A column shows when its data field is btypeid or one of the fields
 * ticked in the ddistdetailfield query control. Purchase amount columns are masked when a
 * permission flag is off, and the reference amount column is masked when no reference price list
 * exists. Initialize hooks Loaded and BeforeDataBind handlers on Grid, and the chart X and Y
 * selectors apply the same field and masking rules.
 */
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.SysUtils;
using CarpaClient.Controls;
using DalreMex.SysUtils;
using System.Linq;
using DalreMex.Base;

namespace CarpaClient.Report
{

    public class StockAnalyseForProviderAction : ReportTemplateAction
    {

        public override void Initialize()
        {
            base.Initialize();
            //注册事件
            Grid.BeforeDataBind += new System.EventHandler(Grid_BeforeDataBind);
            // Loaded rebuilds the grid's visible list on load, and BeforeDataBind sets merging and
            // row count before each bind.
            Grid.Loaded += new System.Windows.RoutedEventHandler(Grid_Loaded);
        }


        /// <summary>
        /// 存储过程
        /// </summary>
        protected override string DataProcName
        {
            // Handed to the base template as the data procedure name, so every column below binds
            // to fields that this procedure returns.
            get { return "FZStockAnalyseForProvider"; }
        }

        /// <summary>
        /// 初始化报表Grid列Header
        /// </summary>
        /// <param name="grid"></param>
        override protected void InitRptGridColumns(XWGrid grid)
        {
            // The first definition is a base-info supplier column bound to btypeid that shows code
            // and full name; six numeric columns follow. Several share TypeName total but bind
            // different data fields, so later visibility and masking code keys on DataField. The
            // last one, jhbz, is a plain NumberColumn with two decimals rather than an
            // XWNumberColumn.
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>() { 
                new TorvoDexColumnBase
                    {
                        TypeName = "btype",
                        DataField = "btypeid",
                        DisplayCaptions = "供应商编号,供应商名称",
                        DisplayFields = "busercode,bfullname",
                        ColumnName = "btype",
                        IsVisible = true,
                        ColumnType = typeof(XWBaseInfoColumn).ToString()
                    },
                new TorvoDexColumnBase
                    {
                        Caption = "采购数量",
                        TypeName = "qty",
                        DataField = "qty",
                        RoundMode = DataDigits.Digits_QtyRound,
                        IsVisible = true,
                        ColumnType = typeof(XWNumberColumn).ToString()        
                    },
                new TorvoDexColumnBase
                    {
                        Caption = "采购金额",
                        TypeName = "total",
                        DataField = "total",
                        RoundMode = DataDigits.Digits_QtyRound,
                        IsVisible = true,
                        ColumnType = typeof(XWNumberColumn).ToString()
                    },
                new TorvoDexColumnBase
                    {
                        Caption = "税额",
                        TypeName = "total",
                        DataField = "taxtotal",
                        RoundMode = DataDigits.Digits_QtyRound,
                        IsVisible = true,
                        ColumnType = typeof(XWNumberColumn).ToString()
                    },
                new TorvoDexColumnBase
                    {
                        Caption = "价税合计",
                        TypeName = "total",
                        DataField = "tax_total",
                        RoundMode = DataDigits.Digits_QtyRound,
                        IsVisible = true,
                        ColumnType = typeof(XWNumberColumn).ToString()
                    },
                    new TorvoDexColumnBase
                    {
                        Caption = "参考金额",
                        TypeName = "total",
                        DataField = "retailtotal",
                        RoundMode = DataDigits.Digits_QtyRound,
                        IsVisible = true,
                        ColumnType = typeof(XWNumberColumn).ToString()
                    },
                    new TorvoDexColumnBase
                    {
                        Caption = "采购比重%",
                        DataField = "jhbz",
                        DecimalScale = 2,
                        RoundMode = DataDigits.Digits_QtyRound,
                        IsVisible = true,
                        ColumnType = typeof(NumberColumn).ToString()
                    }
            };
            // Each definition is turned into a concrete Column by the factory and appended to the
            // grid in list order.
            grid.AppendColumnByUser(columns.ConvertAll(c => (Column)TorvoDexColumnBase.CreateTorvoDexColumn(c)));
        }

        /// <summary>
        /// 初始化查询条件值，以及满足特定需求而修改查询条件
        /// </summary>
        /// <returns></returns>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict,
            Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            //基准零售价
            DropDownEdit cmb = queryControlDict["salepriceid"] as DropDownEdit;
            // Fills the reference price dropdown and preselects the first entry's value. An empty
            // list sets the value to an empty string instead of reading dt[0].
            IList dt = Service.GetPrice_RSB();
            cmb.DataSource = dt;
            cmb.DataTextField = "text";
            cmb.DataValueField = "value";
            cmb.Value = dt.Count > 0 ? (dt[0] as HashObject).GetValue<string>("value") : "";
            queryCheckBoxDict["salepriceid"].IsChecked = true;

            //商品类型
            CheckBoxList chkBL2 = queryControlDict["opid2"] as CheckBoxList;
            IList dt2 = Service.GetOpList(2);
            chkBL2.DataSource = dt2;
            chkBL2.DataTextField = "text";
            chkBL2.DataValueField = "value";
            // Copies every option value into the control's value, so all product types start
            // ticked. An empty list gives an empty array with nothing ticked.
            object[] values2 = new object[dt2.Count];
            for (int i = 0; i < dt2.Count; i++)
                values2[i] = ((IHashObject)dt2[i]).GetValue<string>("value");
            chkBL2.Value = values2;    //默认全部选中
            queryCheckBoxDict["opid2"].IsChecked = true;
            //商品属性
            CheckBoxList chkBL3 = queryControlDict["opid3"] as CheckBoxList;
            IList dt3 = Service.GetOpList(3);
            chkBL3.DataSource = dt3;
            chkBL3.DataTextField = "text";
            chkBL3.DataValueField = "value";
            // The product attribute options are filled and fully ticked in the same way as the
            // product types above.
            object[] values3 = new object[dt3.Count];
            for (int i = 0; i < dt3.Count; i++)
                values3[i] = ((IHashObject)dt3[i]).GetValue<string>("value");
            chkBL3.Value = values3;    //默认全部选中
            queryCheckBoxDict["opid3"].IsChecked = true;

            //包含停用用库存
            CheckBox ckbStop = queryControlDict["containsstop"] as CheckBox;
            ckbStop.IsChecked = true;

            // These six defaults are the data fields of the numeric columns. GetShowFieldsB reads
            // the same ddistdetailfield key from the query parameters to decide what to show.
            CheckBoxList showFields = queryControlDict["ddistdetailfield"] as CheckBoxList;
            showFields.Value = new object[]
                                   {
                                       "qty",
                                       "total",
                                       "taxtotal",
                                       "tax_total",
                                       "retailtotal",
                                       "jhbz",
                                   };

            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;

        }


        protected override bool ValidationQueryValue(Dictionary<string, System.Windows.Controls.Control> queryControlDict,
            Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Runs the base validation, then forces the reference price condition on and returns
            // true whatever the base returned.
            base.ValidationQueryValue(queryControlDict, queryCheckBoxDict);
            //基准售价 必选
            queryCheckBoxDict["salepriceid"].IsChecked = true;

            return true;
        }




        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            // Fences the field list with commas so that the IndexOf test matches whole names only.
            // For example, ticking qty and total gives ",btypeid,qty,total,". The search ",total,"
            // then matches total, but not tax_total, because the text before total there is "_"
            // and not a comma.
            string allCanShowFields = GetShowFieldsA(queryParams) + ',' + GetShowFieldsB(queryParams);
            allCanShowFields = ',' + allCanShowFields + ',';
            var loginPowerList = (IHashObject)ServerContext["ReportPowerList"];
            //是否显示进货金额列（没有权限则替换）
            if (!loginPowerList.GetValue<bool>("CBCK", AppUtils.UserID.Equals("00000")))
            {
                grid.Columns["total"].ReplaceText = "****";
                grid.Columns["taxtotal"].ReplaceText = "****";
                grid.Columns["tax_total"].ReplaceText = "****";
            }

            //基准零售价
            if (Service.GetPrice_RSB().Count == 0)
                grid.Columns["retailtotal"].ReplaceText = "****";

            // Zero display is set on every numeric column first. Visibility then follows the
            // fenced list: a column whose lower-cased, trimmed DataField is in the list is shown.
            // Any other column, including one with a null DataField, is hidden.
            foreach (var column in grid.Columns)
            {
                //统一设置数字列的"为零无显示"
                if (column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;
                // 查询的设置全部优先   
                if (column.DataField != null && allCanShowFields.IndexOf(',' + column.DataField.ToLower().Trim() + ',') != -1)
                {
                    ColumnDisplay(grid, column);
                }
                else
                {
                    //默认全部对查询中没有的进行隐藏
                    ColumnHide(grid, column);
                }
            }
        }


        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // The chart X axis offers only the supplier, keyed by btypeid with bfullname as its
            // label field, and selects it at once.
            HashObjectList list = new HashObjectList();
            list.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "供应商", "btypeid", "bfullname" }));
            selector.DataSource = list;
            selector.SelectedIndex = 0;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Maps each chartable amount field to its caption. jhbz has no entry, so it can never
            // be offered on the Y axis.
            IHashObject zhe = new HashObject();
            zhe.Add(new string[] { "qty", "total", "taxtotal", "tax_total", "retailtotal" }, new object[] { "采购数量", "采购金额", "税额", "价税合计", "参考金额" });
            // Only the fields ticked in the query are candidates, taken in the order of the
            // comma-separated string. btypeid from GetShowFieldsA is not part of this list.
            string[] allshowfield = GetShowFieldsB(queruData).Split(new char[] { ',' },
                System.StringSplitOptions.RemoveEmptyEntries);

            var loginPowerList = (IHashObject)ServerContext["ReportPowerList"];
            // Applies the same permission and price-list rules as the grid, so masked amounts are
            // dropped from the Y choices.
            if (!loginPowerList.GetValue<bool>("CBCK", AppUtils.UserID.Equals("00000")))
            {
                zhe.Remove("total");
                zhe.Remove("taxtotal");
                zhe.Remove("tax_total");
            }
            //基准零售价
            if (Service.GetPrice_RSB().Count == 0)
                zhe.Remove("retailtotal");

            HashObjectList list = new HashObjectList();
            foreach (var dv in allshowfield)
            {
                // Each field that survives becomes an unchecked row. For example, with qty,total
                // ticked and CBCK off, total is removed from the map and only qty is listed.
                if (zhe.ContainsKey(dv))
                {
                    list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { zhe.GetValue<string>(dv.ToString()), dv, false }));
                }
            }
            grid.DataSource = list;
            grid.DefaultRowCount = list.Count > 0 ? list.Count : 0;
        }
        #region 报表的子方法
        /// <summary>
        /// grid加载后设置可见列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // A comma-fenced whitelist. After the visible list is cleared, only base-info columns
            // bound to btypeid are added back.
            string ALLowedFields = ",btypeid,";
            DrpGrid grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (var c in grid.Columns)
            {
                if (c is XWBaseInfoColumn && ALLowedFields.IndexOf(string.Format(",{0},", c.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(c.DataField);
            }
        }
        /// <summary>
        /// grid合并当绑定数据源的时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_BeforeDataBind(object sender, System.EventArgs e)
        {
            // Counts the bound rows, which needs DataSource to be an IList. AutoMerge is turned on
            // only for visible columns whose ColumnName contains $, and only when there are rows;
            // every other column has it off.
            int ncount = ((IList)Grid.DataSource).Count;
            foreach (Column c in Grid.Columns)
            {
                if (c.IsVisible && c.ColumnName.Contains("$") && ncount != 0)
                    c.AutoMerge = true;
                else
                    c.AutoMerge = false;
            }

            Grid.DefaultRowCount = ncount == 0 ? 0 : ncount;
        }
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            // For a top-level base-info column, the template's visible state and the grid's
            // visible list are both updated. Other top-level columns get IsVisible plus the grid's
            // common visibility. A column with a parent only gets DesignVisible.
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    if (column is NumberColumn)
                        (column as NumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else
                column.DesignVisible = true;
        }

        private void ColumnHide(XWGrid grid, Column column)
        {
            // Mirrors ColumnDisplay. A base-info column only has its visible state turned off,
            // because SetRptGridBeforeRefresh clears the grid's visible list before calling this.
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
        protected string GetShowFieldsA(IHashObject queryParams)
        {
            // The supplier id is always in the visible field set, whatever the query holds.
            var a = "btypeid";
            return a;
        }
        protected string GetShowFieldsB(IHashObject queryParams)
        {
            // Returns the ticked detail fields as one comma-separated string, with an empty string
            // as the default. In that case, only btypeid qualifies for display.
            var b = queryParams.GetValue<string>("ddistdetailfield", "");
            return b;
        }
        #endregion
    }
}
