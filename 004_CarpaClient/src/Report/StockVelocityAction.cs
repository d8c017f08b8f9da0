/*
 * Builds a stock turnover report by branch and warehouse on top of ReportTemplateAction, with rows
 * coming from the data procedure named by DataProcName. InitRptGridColumns defines the grid, and
 * the chart selector methods offer matching axis choices. The "KCZZLFX_CBCK" entry in
 * ServerContext["ReportPowerList"] decides, in two places, whether cost figures appear: it removes
 * cost items from the chart Y list and masks cost columns with "***" before each refresh.
 * Initialize hooks the grid's Loaded and BeforeDataBind events, which reset the visible columns
 * and the merge settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using CarpaServer.Report.Proxy;
using System.Collections;

namespace CarpaClient.Report
{
    /// <summary>
    /// 库存周转率分析
    /// </summary>
    public class StockVelocityAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            base.Initialize();
            // The handlers are attached only after base.Initialize, and they run on every load and
            // every bind of Grid.
            this.Grid.Loaded += Grid_Loaded;
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
        }

        /// <summary>
        /// 显示机构、仓库列
        /// </summary>
        protected void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is wrapped in commas, and each field is wrapped the same way before the
            // search, so only whole names match: "BranchId" lowercases to ",branchid," and is
            // found, while a field named "id" gives ",id," and is not.
            string fields = ",branchid,ktypeid,";
            DrpGrid currentGrid = sender as DrpGrid;
            // Visible columns are cleared first, so after loading only the base-info columns bound
            // to branchid or ktypeid are shown; SetRptGridBeforeRefresh instead adds back every
            // base-info column.
            currentGrid.ClearVisibleColumns();
            foreach (Column col in currentGrid.Columns)
            {
                if (col is XWBaseInfoColumn && fields.IndexOf(string.Format(",{0},", col.DataField.ToLower())) != -1)
                    currentGrid.AddVisibleColumn(col.DataField);
            }
        }

        protected override string DataProcName
        {
            get { return "GetStockVelocity"; }
        }
        /// <summary>
        /// 设置列合并
        /// </summary>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            Grid.DefaultRowCount = 0;
            foreach (Column column in Grid.Columns)
            {
                // Merging is on only for visible columns whose ColumnName contains "$", and only
                // when the data source has rows. Every other column, and every column when the
                // source is empty, is reset to no merging, so a setting from an earlier bind does
                // not carry over.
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

        /// <summary>
        /// 初始化报表表单
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // bctype and ktype show a code and a name through DisplayFields. The groups SL, Begin
            // and End each hold a quantity and a cost total, and volocity shows the turnover to
            // two decimals. Every cost DataField contains "total", which is what
            // SetRptGridBeforeRefresh matches when it masks.
            var columns = new List<TorvoDexColumnBase> 
            { 
                 new TorvoDexColumnBase {TypeName="bctype",DataField="branchid",DisplayFields="bcusercode,bcfullname",Width=110,ColumnName="bctype",IsVisible=true,ColumnType = typeof(XWBaseInfoColumn).ToString()},
			     new TorvoDexColumnBase {TypeName="ktype",DataField="ktypeid",DisplayFields="kusercode,kfullname",Width=110, DisplayCaptions="仓库编号,仓库名称", ColumnName="ktype",IsVisible=true ,ColumnType = typeof(XWBaseInfoColumn).ToString()},

                 new TorvoDexColumnBase{Caption="销售",ColumnName="SL",IsVisible=true,ColumnType=typeof(Column).ToString(),
                     Children=new List<TorvoDexColumnBase>
                           {
                            new TorvoDexColumnBase{Caption="数量",DataField="qty",TypeName="qty",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                            new TorvoDexColumnBase{Caption="成本金额",DataField="costtotal",TypeName="total",RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                           }
                       },
                      new TorvoDexColumnBase{Caption="期初",ColumnName="Begin",IsVisible=true,ColumnType=typeof(Column).ToString(),
                     Children=new List<TorvoDexColumnBase>
                           {
                            new TorvoDexColumnBase{Caption="数量",DataField="begin_qty",TypeName="qty",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                            new TorvoDexColumnBase{Caption="成本金额",DataField="begin_costtotal",TypeName="total",RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                           }
                       },
                        new TorvoDexColumnBase{Caption="期末",ColumnName="End",IsVisible=true,ColumnType=typeof(Column).ToString(),
                     Children=new List<TorvoDexColumnBase>
                           {
                            new TorvoDexColumnBase{Caption="数量",DataField="end_qty",TypeName="qty",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                            new TorvoDexColumnBase{Caption="成本金额",DataField="end_costtotal",TypeName="total",RoundMode=DataDigits.Digits_TotalRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                           }
                       },

                        new TorvoDexColumnBase{Caption="库存周转率",DataField="volocity",ColumnName="volocity",DecimalScale=2,RoundMode=DataDigits.Digits_DiscountRound,IsVisible=true  ,ColumnType=typeof(XWNumberColumn).ToString()},
               };

            //auto add columns by User
            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }

        public override void InitChartXSelectorItems(DropDownEdit selector)
        {
            // Each item gives a label, the key field the chart groups by, and the name field it
            // shows: branch uses branchid/bcfullname, and warehouse uses ktypeid/kfullname.
            HashObjectList dataSource = new HashObjectList() 
            {
             new HashObject(new string[]{"text","key","showfield"},new object[]{"机构","branchid","bcfullname"}),
             new HashObject(new string[]{"text","key","showfield"},new object[]{"仓库","ktypeid","kfullname"})
            };
            selector.DataSource = dataSource;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            HashObjectList colItems = new HashObjectList();
            var ReportPowerList = ServerContext["ReportPowerList"] as IHashObject;
            // Cost is allowed when the power list is absent, or when its "KCZZLFX_CBCK" entry is
            // true; true is also the default when the entry is missing. SetRptGridBeforeRefresh
            // repeats this test, so the chart and the grid agree.
            bool NeedForceEncrypt = (ReportPowerList == null || ReportPowerList.GetValue<bool>("KCZZLFX_CBCK", true));
            // Quantities are always listed, and each cost item follows its quantity only when the
            // flag is set. All items start unchecked. A true flag gives 6 items; a false flag
            // gives 3.
            colItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "销售数量",  "qty",false }));
            if (NeedForceEncrypt)
                colItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "成本金额",  "costtotal",false }));
            colItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "期初数量",  "begin_qty",false }));
            if (NeedForceEncrypt)
                colItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "期初成本金额", "begin_costtotal",false }));
            colItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "期末数量",  "end_qty",false }));
            if (NeedForceEncrypt)
                colItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "期末成本金额", "end_costtotal",false }));
            grid.DataSource = colItems;
            grid.DefaultRowCount = colItems.Count > 0 ? colItems.Count : 0;
        }


        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            // Returns the base values, plus two fieldname/fieldvalue entries when timeRange is
            // given: checktime_s from timeRange["BeginDate"] and checktime_e from
            // timeRange["EndDate"]. When timeRange is null, the base list comes back unchanged.
            IList resultValues = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            bool ForceOverwrite = true;
            if (timeRange != null)
            {
                //开始日期
                HashObject queryParm = null;
                // ForceOverwrite is true, so the condition short-circuits and PrevQueryParams is
                // never read.
                if (ForceOverwrite || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    queryParm = new HashObject();
                    queryParm["fieldvalue"] = timeRange["BeginDate"];
                    queryParm["fieldname"] = "checktime_s";
                    resultValues.Add(queryParm);
                }
                //结束日期
                if (ForceOverwrite || !PrevQueryParams.ContainsKey("billdate_e"))
                {
                    queryParm = new HashObject();
                    queryParm["fieldvalue"] = timeRange["EndDate"];
                    queryParm["fieldname"] = "checktime_e";
                    resultValues.Add(queryParm);
                }
            }

            return resultValues;
        }

        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            var ReportPowerList = ServerContext["ReportPowerList"] as IHashObject;
            bool NeedForceEncrypt = (ReportPowerList == null || ReportPowerList.GetValue<bool>("KCZZLFX_CBCK", true));
            // Every XWBaseInfoColumn becomes visible again after the clear above.
            foreach (Column col in grid.Columns)
            {
                if (col is XWBaseInfoColumn)
                    (grid as DrpGrid).AddVisibleColumn(col.DataField);

                if (!NeedForceEncrypt)
                {
                    if (col.DataField != null)
                    {
                        // When cost is not allowed, any column whose DataField contains "total" in
                        // any case gets "***" as its ReplaceText. This covers costtotal,
                        // begin_costtotal and end_costtotal, and leaves the qty columns and
                        // volocity alone. Columns with a null DataField are skipped.
                        int index = col.DataField.ToLower().IndexOf("total");
                        if (index >= 0)
                        {
                            col.ReplaceText = "***";
                        }
                    }

                }
            }
        }


    }
}
