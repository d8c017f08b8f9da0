/*
 * Builds a supplier delivery-timeliness report on top of ReportTemplateAction by supplying its
 * procedure name, column tree, chart axis choices and query defaults. QueryItemExtHandler sets the
 * default ddistdetailfield and salepriceid values. SetRptGridBeforeRefresh and
 * InitChartYSelectorItems read those values to choose visible columns and chart series. Both also
 * read the "GYSGHZSFX_CBCK" entry of ReportPowerList in ServerContext; when it is false, amount
 * columns are masked with *** and left out of the chart unless a price type is chosen. Grid
 * handlers hooked in Initialize control which base-info columns are visible and which columns
 * merge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using System.Collections;
using DalreMex.SysUtils;
using DalreMex.Base;
using Control = System.Windows.Controls.Control;

namespace CarpaClient.Report
{
    /// <summary>
    /// 供应商到货及时统计表
    /// </summary>
    public class SupplierTimeAnalyseAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);

            this.Grid.AllowBaseInfoFilter = false;
        }

        /// <summary>
        /// 基本信息字段预先设为可见
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Names are wrapped in commas so a lookup such as ",btypeid," matches whole names
            // only; add more base-info fields in the same form. On load the visible set is cleared
            // and only matching base-info columns are added back.
            var columnNames = ",btypeid,"; //继续添加基本信息字段
            DrpGrid grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (var column in grid.Columns)
            {
                if (column is XWBaseInfoColumn && columnNames.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(column.DataField);
            }
        }

        /// <summary>
        /// 设置首行合并 和 默认行数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            Grid.DefaultRowCount = 0;
            // Merging is recomputed before every bind. Only visible columns whose name contains
            // "$" merge, and none merge when the data source is empty. All other columns are
            // switched off so earlier settings do not carry over.
            foreach (var column in Grid.Columns)
            {
                //列名包含“$” && 可见 && 数据不为空
                if (column.ColumnName.Contains("$") && column.IsVisible && Grid.DataSource.Count != 0)
                {
                    column.AutoMerge = true;
                }
                else
                {
                    column.AutoMerge = false;
                }
            }
        }

        protected override string DataProcName
        {
            get { return "SupplierTimeAnalyse"; }
        }

        /// <summary>
        /// 设置动态列
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Column tree: supplier base info, bill number and the two dates, then grouped headers
            // for order, on-time, delayed, stopped and arrived. Each group has a quantity and a
            // reference amount, and the on-time and delayed groups add a rate with two decimals.
            // Paid and unpaid amounts come last. These DataField values are what
            // SetRptGridBeforeRefresh matches, lower-cased, against the chosen detail fields.
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>
              {
                  new TorvoDexColumnBase { TypeName = "btype", DataField = "btypeid", DisplayFields = "busercode,bfullname", DisplayCaptions = "供应商编号,供应商名称",ColumnName="btype", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
                  new TorvoDexColumnBase { Caption = "单据编号", DataField = "number", ColumnName = "number",IsVisible = true,ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                  new TorvoDexColumnBase { Caption = "录单日期", DataField = "date", ColumnName = "date",IsVisible = true,ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                  new TorvoDexColumnBase { Caption = "交货日期", DataField = "todate", ColumnName = "todate",IsVisible = true,ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                  new TorvoDexColumnBase{Caption = "订单",ColumnName = "dd",IsVisible = true,ColumnType = typeof(Galbenia.Windows.Controls.Column).ToString(),
                   Children = new List<TorvoDexColumnBase>{
                      new TorvoDexColumnBase {Caption = "数量", DataField = "qty",TypeName = "qty", IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound},
                      new TorvoDexColumnBase {Caption = "参考金额",  DataField = "total",TypeName = "total",IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound}                            
                      }
                  },
                   new TorvoDexColumnBase{Caption = "准时交货",ColumnName = "zsjh",IsVisible = true,ColumnType = typeof(Galbenia.Windows.Controls.Column).ToString(),
                   Children = new List<TorvoDexColumnBase>{
                      new TorvoDexColumnBase {Caption = "数量", DataField = "toQty",TypeName = "qty", IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound},
                      new TorvoDexColumnBase {Caption = "参考金额",  DataField = "toTotal",TypeName = "total",IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound},                            
                      new TorvoDexColumnBase {Caption = "准时交货率(%)", DataField = "toRate",DecimalScale=2, IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound}
                      }
                  },
                  new TorvoDexColumnBase{Caption = "延时交货",ColumnName = "ysjh",IsVisible = true,ColumnType = typeof(Galbenia.Windows.Controls.Column).ToString(),
                   Children = new List<TorvoDexColumnBase>{
                      new TorvoDexColumnBase {Caption = "数量", DataField = "delayQty",TypeName = "qty", IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound},
                      new TorvoDexColumnBase {Caption = "参考金额",  DataField = "delayTotal",TypeName = "total",IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound},                            
                      new TorvoDexColumnBase {Caption = "延时交货率(%)", DataField = "delayRate",DecimalScale=2, IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound}
                      }
                  },
                     new TorvoDexColumnBase{Caption = "终止",ColumnName = "zz",IsVisible = true,ColumnType = typeof(Galbenia.Windows.Controls.Column).ToString(),
                   Children = new List<TorvoDexColumnBase>{
                      new TorvoDexColumnBase {Caption = "数量", DataField = "stopQty",TypeName = "qty", IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound},
                      new TorvoDexColumnBase {Caption = "参考金额",  DataField = "stopTotal",TypeName = "total",IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound}                            
                      }
                  },
                  new TorvoDexColumnBase{Caption = "到货",ColumnName = "zz",IsVisible = true,ColumnType = typeof(Galbenia.Windows.Controls.Column).ToString(),
                   Children = new List<TorvoDexColumnBase>{
                      new TorvoDexColumnBase {Caption = "数量", DataField = "completeQty",TypeName = "qty", IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound},
                      new TorvoDexColumnBase {Caption = "参考金额",  DataField = "completeTotal",TypeName = "total",IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(),RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound}                            
                      }
                  },
              new TorvoDexColumnBase {Caption = "已付金额", DataField = "payMoney", ColumnName = "payMoney",IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()  ,TypeName = "total" ,RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound},
              new TorvoDexColumnBase {Caption = "未付金额", DataField = "nopayMoney", ColumnName = "nopayMoney",IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()  ,TypeName = "total" ,RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound}
              };

            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }

        /// <summary>
        /// 绘制柱状图X轴下拉选择
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // The X axis offers a single choice: bars grouped by supplier id and labelled with the
            // supplier's full name.
            var items = new HashObjectList();
            items.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "供应商", "btypeid", "bfullname" }));

            selector.DataSource = items;
        }

        /// <summary>
        /// 绘制柱状图Y轴列选择
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            IHashObject data = (IHashObject)ServerContext["ReportPowerList"];
            // Amounts count as allowed when no ReportPowerList exists, or when its GYSGHZSFX_CBCK
            // entry is true or missing. A chosen price type then overrides a false permission.
            bool isShow = data == null || data.GetValue<bool>("GYSGHZSFX_CBCK", true); ;
            //商品属性需单独判断
            if (!queruData.GetValue<string>("salepriceid", "").Equals(""))
                isShow = true;

            IHashObject columnDict = new HashObject();

            // Without the permission only the five quantity series remain. Rates and paid or
            // unpaid money are not offered as Y series in either case.
            if (isShow)
                columnDict.Add(new string[] { "qty", "total", "toQty", "toTotal", "delayQty", "delayTotal", "stopQty", "stopTotal", "completeQty", "completeTotal" }, new object[] { "订单数量", "订单参考金额", "准时交货数量", "准时交货参考金额", "延时交货数量", "延时交货参考金额", "终止数量", "终止参考金额", "到货数量", "到货参考金额" });
            else
                columnDict.Add(new string[] { "qty", "toQty", "delayQty", "stopQty", "completeQty" }, new object[] { "订单数量", "准时交货数量", "延时交货数量", "终止数量", "到货数量" });

            HashObjectList items = new HashObjectList();

            // Series follow the order of the ticked detail fields, keep only those with a caption
            // above, and all start unchecked. Example: "qty,total,toRate" without the permission
            // yields a single "qty" item.
            string[] ddistdetailfields = queruData.GetValue<string>("ddistdetailfield", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string column in ddistdetailfields)
            {
                if (columnDict.ContainsKey(column))
                {
                    items.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { columnDict.GetValue<string>(column), column, false }));
                }
            }
            grid.DataSource = items;
            // The conditional yields items.Count in both branches, so the default row count equals
            // the number of series.
            grid.DefaultRowCount = items.Count > 0 ? items.Count : 0;
        }

        /// <summary>
        /// 查询之前预动态设置表格字段
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            IHashObject data = (IHashObject)ServerContext["ReportPowerList"];
            bool isShow = data == null || data.GetValue<bool>("GYSGHZSFX_CBCK", true);

            string ddistdetailfields = queryParams.GetValue<string>("ddistdetailfield", "").ToLower();
            // btypeid, number, date and todate are always kept. Wrapping the lower-cased list in
            // commas lets the Contains test below match whole names. Example: choosing
            // "qty,toTotal" gives ",btypeid,number,date,todate,qty,tototal,", so "total" is hidden
            // while "toTotal" shows.
            ddistdetailfields = ",btypeid,number,date,todate," + ddistdetailfields + ",";

            foreach (var column in grid.Columns)
            {
                // Zero values show as blanks in every number column, whether selected or not.
                if (column is XWNumberColumn)
                    (column as XWNumberColumn).DisplayEmptyForZero = true;

                if (column.DataField != null && ddistdetailfields.Contains(string.Format(",{0},", (column.DataField.ToLower()))))
                {
                    // Base-info columns are shown through the grid's visible list and the
                    // template's state method. Ordinary columns set their own visibility flags.
                    if (column is XWBaseInfoColumn)
                    {
                        (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        ChangeRptGridColumnVisibleState(column.DataField, true);
                    }
                    else
                    {
                        //是否设置按金额过滤的权限
                        if (!isShow)
                        {
                            //当前选择的商品属性为空且当前字段为total或者money，将替换文本改变为***
                            string columnField = column.DataField.ToLower();
                            // Masking applies only without the permission. Fields containing
                            // "total" are masked when the bill price is used (empty salepriceid),
                            // and a field named exactly "money" is masked regardless. When the
                            // permission is granted, ReplaceText is left as it was.
                            if ((queryParams.GetValue<string>("salepriceid", "").Equals("") && columnField.Contains("total")) || columnField.Equals("money"))
                            {
                                column.ReplaceText = "***";
                            }
                            else
                            {
                                column.ReplaceText = "";
                            }
                        }
                        column.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                    }
                    // Matched columns skip the hiding steps below.
                    continue;
                }

                // Unmatched columns are hidden, including any with no DataField. Ordinary ones
                // also lose design visibility.
                if (column is XWBaseInfoColumn)
                    ChangeRptGridColumnVisibleState(column.DataField, false);
                else
                {
                    column.DesignVisible = false;
                    column.IsVisible = false;
                    if (column.DataField != null)
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
        }

        /// <summary>
        /// 设置下拉框数据源
        /// </summary>
        /// <param name="queryControlDict"></param>
        /// <param name="queryCheckBoxDict"></param>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            //默认勾选的列名
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // All fourteen detail fields start ticked, so a first query shows every data column of
            // the tree.
            ddistdetailfield.Value = new object[]
            { 
                "qty","total", 
                "toQty","toTotal","toRate",
                "delayQty","delayTotal","delayRate", 
                "stopQty","stopTotal",
                "completeQty","completeTotal",
                "payMoney", "nopayMoney"
            };

            //绑定商品属性
            DropDownEdit salepriceEdit = queryControlDict["salepriceid"] as DropDownEdit;
            // Price types come from the service. An extra first item with an empty value is
            // inserted and selected, and that empty salepriceid is what the permission checks
            // treat as no price type chosen.
            IList dataSource = Service.GetPrice_RSB();
            salepriceEdit.DropDownStyle = DropDownStyle.DropDownList;
            salepriceEdit.DataTextField = "text";
            salepriceEdit.DataValueField = "value";
            salepriceEdit.DataSource = dataSource;

            Galbenia.Windows.Controls.ListItem defaultItem = new Galbenia.Windows.Controls.ListItem();
            defaultItem.Text = "单据单价";
            defaultItem.Value = "";
            salepriceEdit.Items.Insert(0, defaultItem);
            salepriceEdit.SelectedIndex = 0;

            //设置交货日期默认本月
            DateEdit stodate = queryControlDict["jhbilldate_s"] as DateEdit;
            DateEdit etodate = queryControlDict["jhbilldate_e"] as DateEdit;
            // The delivery-date range defaults to the first day of the current month through
            // today.
            stodate.Text = DateTime.Now.ToString("yyyy-MM-01");
            etodate.Text = DateTime.Now.ToString("yyyy-MM-dd");

            //包含终止
            Galbenia.Windows.Controls.CheckBox containsstop = queryControlDict["containsstop"] as Galbenia.Windows.Controls.CheckBox;
            containsstop.IsChecked = true;

            // The entries in queryCheckBoxDict for both delivery dates, the price type and the
            // detail fields all start ticked.
            queryCheckBoxDict["jhbilldate_s"].IsChecked = true;
            queryCheckBoxDict["jhbilldate_e"].IsChecked = true;
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }
    }
}
