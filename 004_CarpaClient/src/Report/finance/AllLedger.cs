/*
 * Shows the general ledger report: a fixed, non-sortable grid of account code, account name,
 * period, summary, debit, credit, and a grouped balance (direction plus amount). The query
 * parameters live in PageParams. The 查询条件 button opens a FinanceInputBasePageAction in mode "B";
 * when that form's Ok fires, its results are copied into PageParams and the current grid page is
 * refreshed with them. The previously selected row is then reselected and the period label is
 * updated. Double-clicking a row or pressing 明细账 opens a SubsidiaryLedger for that row's account,
 * passing along the current period range and options.
 */
using System;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using System.Collections.Generic;
using GraspControls;
using CarpaClient;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    public class AllLedger : ReportPage<AllLedgerServiceProxy>
    {
        public override int Limit()
        {
            return 1419;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.LevelPowerReport;
        }

        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.AllowSort = false;
            MainForm.Grid.ConfigID = 992;
            IList<Column> ColumnList = new List<Column>();
            ColumnList.Add(HHColumn.TextColumn("会计科目编号", "fusercode", true, true, System.Windows.HorizontalAlignment.Left));
            ColumnList.Add(HHColumn.TextColumn("会计科目全名", "ffullname", true, true, System.Windows.HorizontalAlignment.Left));
            ColumnList.Add(HHColumn.IntColumn("期间", "period", true, true));
            ColumnList.Add(HHColumn.TextColumn("摘要", "fmfullname", true, true, System.Windows.HorizontalAlignment.Left));
            ColumnList.Add(HHColumn.AcTotalColumn("借方", "debit", true, true));
            ColumnList.Add(HHColumn.AcTotalColumn("贷方", "credit", true, true));
            // The balance header is a parent column with two children: the direction text ffdc and
            // the amount btotal. Only btotal gets NumberGetDisplayText, so a zero balance is shown
            // as 0.00.
            Column parentColumn = new Column() { Caption = "余额", DataField = "balance" };
            parentColumn.Children.Add(HHColumn.TextColumn("方向", "ffdc", true, true, System.Windows.HorizontalAlignment.Left));
            XWNumberColumn bcolun = (XWNumberColumn)HHColumn.AcTotalColumn("金额", "btotal", true, true);
            bcolun.GetDisplayText += NumberGetDisplayText;
            parentColumn.Children.Add(bcolun);
            ColumnList.Add(parentColumn);
            return ColumnList;
        }

        protected override void InitPage()
        {
            MainForm.Screening.IsVisible = false;
            MainForm.PageTitle.Text = Form.Title = "总分类账";
            //设置列表底部合计内容
            MainForm.Grid.SummaryText = string.Empty;
            //运行的操作项目
            MainForm.Grid.AllowBaseInfoFilter = false;//是否允许基础资料过滤条件
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowDisplayNumberFormat = false;// 允许数据只显示整数
            MainForm.Grid.AllowDistributing = false;//是否允许统计分析
            MainForm.Grid.AllowExpression = false; //是否允许插入计算列
            MainForm.Grid.AllowFilter = false;//是否允许过滤条件
            MainForm.Grid.AllowFrozen = false;//是否允许冻结列
            MainForm.Grid.AllowGrouping = false;//是否允许报表分组
            MainForm.Grid.AllowHideColumn = false;//是否允许显示隐藏字段
            MainForm.Grid.AllowAddColumn = false;
            // The row double-click and the 明细账 button both go to ShowDetailed, so either one opens
            // the ledger for the selected row.
            MainForm.Grid.RowDoubleClick += ShowDetailed;
            GraspButton BtnPageQuery, BtnModify;//查询 明细账
            GraspLabel Date;
            // The label is named Period and also added to MainForm.Controls so that DoQueryClick
            // can find it later with FindControl and replace its text. It starts from the
            // ResultProid already in PageParams, or empty.
            Date = new GraspLabel() { Label = "查询期间:", Name = "Period", Text = PageParams.GetValue<string>("ResultProid", string.Empty) };
            MainForm.SecondLeft.Items.Add(Date);
            MainForm.Controls.Add(Date);
            //按钮               
            BtnPageQuery = new GraspButton() { Text = "查询条件", Name = "Query" };//查询
            BtnPageQuery.Click += new EventHandler(DoQueryClick);
            MainForm.Controls.Add(BtnPageQuery);
            MainForm.BottomLeft.Items.Add(BtnPageQuery);
            BtnModify = new GraspButton() { Text = "明细账", Name = "Modify" };
            BtnModify.Click += ShowDetailed;
            MainForm.Controls.Add(BtnModify);
            MainForm.BottomLeft.Items.Add(BtnModify);

            // 允许数据只显示整数
            MainForm.Grid.AllowDisplayNumberFormat = false;
        }

        private void ShowDetailed(object sender, EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            // With no selected row there is no account to open, so the handler does nothing.
            if (data == null)
            {
                return;
            }
            LimitUtils.Limit(1420, OperatorLimit.LevelSelect, 1);
            IHashObject param = new HashObject();
            // The subsidiary ledger gets mode V, the row's ftypeid, the period range and
            // ResultProid from this page's current query, and chk1 as Account. The flow-number
            // range, date range and voucher type are the fixed literals below, not values from
            // this page.
            param["CMODE"] = "V";
            param["FtypeId"] = data.GetValue<string>("ftypeid", string.Empty);
            param["PeriodStart"] = PageParams["PeriodStart"];
            param["PeriodEnd"] = PageParams["PeriodEnd"];
            param["Account"] = PageParams["chk1"];
            param["beginFlowNo"] = "-1";
            param["EndFlowNo"] = "-1";
            param["BeginDate"] = "";
            param["EndDate"] = "";
            param["VoucherType"] = "0";
            param["ResultProid"] = PageParams["ResultProid"];
            SubsidiaryLedger Action = new SubsidiaryLedger() { PageParams = param };
            Action.ExecuteMDI();
        }
        private void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject RowParams = e.RowData as IHashObject;
            if (RowParams == null)
            {
                return;
            }
            Column column = e.Column as Column;
            // The amount is read with 0.0 as the default. The text is replaced only when the field
            // is btotal and the amount is exactly zero; otherwise the grid's own text stays.
            double SourceAmount = FormatData.GetHashObject(RowParams, column.DataField, 0.0);
            if (column.DataField == "btotal" && SourceAmount == 0.0)
            {
                e.Text = "0.00";
            }
        }
        private void DoQueryClick(object sender, EventArgs e)
        {
            FinanceInputBasePageAction BaseAction = new FinanceInputBasePageAction();
            BaseAction.PageParams["cmode"] = "B";
            // The selected row and page index are captured before ResultData overwrites
            // PageParams, so the refresh can return to the same page and row.
            BaseAction.Form.Ok += ((object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                //保存查询前的当前行
                int rowindex = MainForm.Grid.SelectedRowIndex;
                //保存页索引便于刷新时恢复
                int OldPageindex = MainForm.Grid.Pager.PageIndex;
                //查询结束后保存新的基础参数
                BaseAction.ResultData.CopyTo(PageParams);
                // RefreshPage reloads with the new ResultData at the old page index. The delegate
                // runs after that reload, so the saved row index is applied to the new rows.
                MainForm.Grid.Pager.RefreshPage(BaseAction.ResultData, OldPageindex, delegate()
               {
                   //刷新完成后回到查询前行数。
                   CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
               });
                // The Period label is found by the Name given in InitPage and shows the
                // ResultProid of the new query.
                MainForm.FindControl<GraspLabel>("Period").Text = BaseAction.ResultData.GetValue<string>("ResultProid", string.Empty);
            });
            BaseAction.ExecuteModal();
        }
    }
}
