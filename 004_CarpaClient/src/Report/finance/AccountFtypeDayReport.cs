/*
 * Shows an account day report whose cMode page parameter, "D", "C" or "B", picks the permission
 * number, the grid configuration and the window title. Each row holds an account with yesterday's
 * balance, today's debit and credit totals, today's balance, and debit and credit counts, and both
 * direction columns are rendered through FDCGetDisplayText. InitPage turns off most grid
 * customization, hides the screening bar and shows the queried date range in a label named
 * QueryTime. The query button opens the condition dialog with the current mode, copies its result
 * into PageParams, refreshes the current page, restores the selected row and rewrites the date
 * label.
 */
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    /// <summary>
    /// 科目日报表
    /// </summary>
    public class AccountFtypeDayReport : ReportPage<AccountFtypeDayReportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 界面设置

        /// <summary>
        /// 帮助文件名。
        /// </summary>
        public override string HelpFileName()
        {
            // The help name follows the title that InitPage sets, so each mode yields a different
            // name. A mode that matches no case leaves the title as it was.
            return this.Form.Title;
        }

        /// <summary>
        /// 返回取数权限号。
        /// </summary>
        /// <returns></returns>
        /// 1445	科目日报表	1446	现金日记账	1447	银行存款日记账
        public override int Limit()
        {
            int d = 0;
            // The switch is case-sensitive and has no default. For example, cMode "C" returns
            // 1446, while "c", an unknown code or a null value leaves d at 0.
            switch (this.PageParams.GetValue<string>("cMode"))
            {
                case "D":
                    d = 1445;
                    break;
                case "C":
                    d = 1446;
                    break;
                case "B":
                    d = 1447;
                    break;
            }
            return d;
        }

        /// <summary>
        /// 报表取数权限类型。
        /// </summary>
        public override OperatorLimit LimitType()
        {
            // The two flags are combined with a bitwise OR, so both kinds are requested together.
            return OperatorLimit.Checks | OperatorLimit.Query;
        }

        protected override IList<Column> AppendGridColumns()
        {
            //设置Grid、账表分析和颜色设置的配置号
            this.MainForm.Grid.AllowSort = false;
            // Modes C and B share one configuration number while D has its own, and any other mode
            // leaves ConfigID unchanged.
            switch (this.PageParams.GetValue<string>("cMode"))
            {
                case "D":
                    this.MainForm.Grid.ConfigID = 1117;
                    break;
                case "C":
                    this.MainForm.Grid.ConfigID = 1165;
                    break;
                case "B":
                    this.MainForm.Grid.ConfigID = 1165;
                    break;
            }


            IList<Column> columns = new List<Column>();

           

            columns.Add(HHColumn.FtypeColumn("fusercode,ffullname", "", "ftypeid", true, true));
            // Direction values go through FDCGetDisplayText instead of being shown raw. The same
            // handler serves this yesterday column and the today column below.
            var fdc = HHColumn.TextColumn("方向", "yfdc", true, true, HorizontalAlignment.Left) as TextColumn;
            fdc.GetDisplayText += FDCGetDisplayText;
            columns.Add(fdc);
            columns.Add(HHColumn.AcTotalColumn("昨日余额", "ytotal", true, true));
            columns.Add(HHColumn.AcTotalColumn("今日共借", "todaydetotal", true, true));
            columns.Add(HHColumn.AcTotalColumn("今日共贷", "todaycretotal", true, true));
            var tfdc = HHColumn.TextColumn("方向", "tfdc", true, true, HorizontalAlignment.Left) as TextColumn;
            tfdc.GetDisplayText += FDCGetDisplayText;
            columns.Add(tfdc);
            columns.Add(HHColumn.AcTotalColumn("今日余额", "ttotal", true, true));
            columns.Add(HHColumn.IntColumn("借方笔数", "decount", true, true));
            columns.Add(HHColumn.IntColumn("贷方笔数", "crecount", true, true));
            return columns;
        }

        protected override void InitPage()
        {
            //设置查询条件不可以直接进行修改
            this.MainForm.Screening.IsVisible = false;
            this.MainForm.Grid.AllowBaseInfoFilter = false;
            this.MainForm.Grid.AllowCollapse = false;
            this.MainForm.Grid.AllowDisplayNumberFormat = false;
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowExpression = false;
            this.MainForm.Grid.AllowFilter = false;
            this.MainForm.Grid.AllowFrozen = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowHideColumn = false;
            this.MainForm.Grid.AllowAddColumn = false;
            switch (this.PageParams.GetValue<string>("cMode"))
            {
                case "D":
                    this.Form.Title = "科目日报表";
                    break;
                case "C":
                    this.Form.Title = "现金日记账";
                    break;
                case "B":
                    this.Form.Title = "银行存款日记账";
                    break;
            }
            this.MainForm.Grid.SummaryText = string.Empty;
            var label1 = new GraspTextLabel();
            // The label is named so that DoQueryClick can find it through FindControl after a new
            // query, and renaming it breaks that update.
            label1.Name = "QueryTime";
            label1.Label = "查询时间：";
            string v = this.PageParams.GetValue<string>("begindate") + " 至 " + this.PageParams.GetValue<string>("enddate");
            label1.Width = 200;
            label1.Text = v;
            this.MainForm.Controls.Add(label1);
            this.MainForm.SecondLeft.Items.Add(label1);
            //查询条件
            var btnQuery = new GraspButton();
            btnQuery.Text = "查询条件";
            btnQuery.Name = "Query";
            btnQuery.Click += DoQueryClick;
            this.MainForm.Controls.Add(btnQuery);
            this.MainForm.BottomLeft.Items.Add(btnQuery);

        }

        #endregion

        #region 事件绑定
        /// <summary>
        /// 查询条件
        /// </summary>
        private void DoQueryClick(object sender, System.EventArgs e)
        {
            AccountFtypeDayReportCondAction action = new AccountFtypeDayReportCondAction();
            // The mode is upper-cased before it is passed to the dialog, while Limit,
            // AppendGridColumns and InitPage match the PageParams value exactly.
            string cMode = this.PageParams.GetValue<string>("cMode").ToUpper();
            action.PageParams["cMode"] = cMode;
            action.Form.Ok += (sender1, e1) =>
            {
                //获取Grid当前选择行
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                // Both indexes are read before PageParams is overwritten and the page refreshed,
                // so the restore callback can reselect the former row.
                int currentPageIndex = this.MainForm.Grid.Pager.PageIndex;
                action.result.CopyTo(this.PageParams);
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPageIndex, () =>
                {
                    //还原原先Grid选择行
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
                // The label reads the dates from the dialog result rather than PageParams. The
                // title and ConfigID stay as InitPage and AppendGridColumns set them.
                this.MainForm.FindControl<GraspTextLabel>("QueryTime").Text = action.result.GetValue<string>("begindate") +" 至 " +action.result.GetValue<string>("enddate");
            };
            action.ExecuteModal();
        }

        private void FDCGetDisplayText(object sender, Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs e)
        {
            // Maps the stored sign to a direction word: "1" becomes 借, "-1" becomes 贷 and "0"
            // becomes 平. Any other text, such as "2" or an empty cell, is shown unchanged.
            string v = e.Text;
            if (v == "1") e.Text = "借";
            else if (v == "-1") e.Text = "贷";
            else if (v == "0") e.Text = "平";
        }

        #endregion

    }
}
