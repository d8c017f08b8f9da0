/*
 * Shows an account balance report whose grid lists each account's code and full name. Beside these
 * come debit and credit pairs for opening balance, current-period movement, cumulative movement
 * and closing balance. InitPage locks down the grid, hooks row rendering and double-click, and
 * adds a period label plus query and detail-ledger buttons. The query button runs a modal
 * parameter page, refreshes the grid with its result and copies that result into PageParams.
 * ShowDetailed reads those PageParams to open the subsidiary ledger for the selected account.
 * NumberGetDisplayText decides how zero opening and closing balances are shown, based on the row's
 * fdc value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Controls;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Serialization;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    public class AccountBalance : ReportPage<AccountBalanceServiceProxy>
    {
        public override int Limit()
        {
            return 1418;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Search;
        }

        /// <summary>
        /// Builds the column tree from two text columns and four parent columns, each holding a
        /// debit child and a credit child. Only the opening and closing balance children are cast
        /// to XWNumberColumn and given NumberGetDisplayText, so the movement columns keep their
        /// default formatting.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            //固定科目编号,科目名称,开始余额,本期发生,本年发生,期验余额,

            MainForm.Grid.AllowSort = false;
            MainForm.Grid.ConfigID = 990;
            List<Column> list = new List<Column>();

            list.Add(HHColumn.TextColumn("会计科目编号", "fusercode", true, true));
            list.Add(HHColumn.TextColumn("会计科目全名", "ffullname", true, true));

            Column beginTotal = new Column() { Caption = "期初余额", DataField = "inittotal" };
            var bj = HHColumn.AcTotalColumn("借方", "jbeginbalance", true, true) as XWNumberColumn;
            bj.GetDisplayText += NumberGetDisplayText;
            beginTotal.Children.Add(bj);
            var bd = HHColumn.AcTotalColumn("贷方", "dbeginbalance", true, true) as XWNumberColumn;
            bd.GetDisplayText += NumberGetDisplayText;
            beginTotal.Children.Add(bd);
            list.Add(beginTotal);

            Column current = new Column() { Caption = "本期发生", DataField = "bit" };
            current.Children.Add(HHColumn.AcTotalColumn("借方", "debit", true, true));
            current.Children.Add(HHColumn.AcTotalColumn("贷方", "credit", true, true));
            list.Add(current);

            Column accumulation = new Column() { Caption = "累计发生", DataField = "ybit" };
            accumulation.Children.Add(HHColumn.AcTotalColumn("借方", "ydebit", true, true));
            accumulation.Children.Add(HHColumn.AcTotalColumn("贷方", "ycredit", true, true));
            list.Add(accumulation);

            Column endTotal = new Column() { Caption = "期末余额", DataField = "endtotal" };
            var ej = HHColumn.AcTotalColumn("借方", "jendbalance", true, true) as XWNumberColumn; ;
            ej.GetDisplayText += NumberGetDisplayText;
            endTotal.Children.Add(ej);
            var ed = HHColumn.AcTotalColumn("贷方", "dendbalance", true, true) as XWNumberColumn;
            ed.GetDisplayText += NumberGetDisplayText;
            endTotal.Children.Add(ed);
            list.Add(endTotal);

            return list;
        }

        protected override void InitPage()
        {
            MainForm.Screening.IsVisible = false;
            Form.Title = (MainForm.PageTitle.Text = "科目余额表");
            MainForm.Grid.SummaryText = string.Empty;
            MainForm.Grid.AllowBaseInfoFilter = false;
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowDisplayNumberFormat = false;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowExpression = false;
            MainForm.Grid.AllowFilter = false;
            MainForm.Grid.AllowFrozen = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowHideColumn = false;
            MainForm.Grid.AllowAddColumn = false;
            MainForm.Grid.RowRendering +=DoRowRendering;
            MainForm.Grid.RowDoubleClick+=ShowDetailed;
            // The label is named Period and added to Controls so that DoQueryClick can find it
            // with FindControl and replace its text after a new query.
            GraspLabel period = new GraspLabel() { Label = "查询期间:" };
            period.Name = "Period";
            period.Text = PageParams.GetValue<string>("ResultProid", string.Empty);
            MainForm.SecondLeft.Items.Add(period);
            MainForm.Controls.Add(period);

            GraspButton query = new GraspButton() { Text = "查询条件" };
            query.Name = "Query";
            query.Click += DoQueryClick;
            MainForm.Controls.Add(query);
            MainForm.BottomLeft.Items.Add(query);

            GraspButton modify = new GraspButton() { Text = "明细账" };
            modify.Name = "Modify";
            modify.Click += ShowDetailed;
            MainForm.Controls.Add(modify);
            MainForm.BottomLeft.Items.Add(modify);

            MainForm.Grid.AllowDisplayNumberFormat = false;
        }

        private void ShowDetailed(object sender, EventArgs e)
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (null == rowData)
                return;
            string ftypeid = rowData.GetValue<string>("ftypeid", string.Empty);
            string parid = rowData.GetValue<string>("parid", string.Empty);
            string title = string.Empty;
            // Rows without ftypeid are summary rows: parid "00000" marks a subtotal row and any
            // other value a total row, and the error message names which kind was clicked.
            title=parid == "00000" ? "小计" : "合计";
            UIUtils.CheckError(string.IsNullOrEmpty(ftypeid), string.Format("{0}行不能查看明细账！",title));
            // Opening the ledger needs browse permission 1420; when the check fails the method
            // returns without opening anything.
            if (!CarpaClient.Common.LimitUtils.Limit(1420, OperatorLimit.Browse, 1))
                return;
            // An fdlyflag of "0" is reported as no matching data in the database.
            UIUtils.CheckError(rowData.GetValue<string>("fdlyflag", string.Empty) == "0", "数据库没有符合要求的数据！");
            SubsidiaryLedger sl = new SubsidiaryLedger();
            IHashObject paramss = new HashObject();
            // The ledger opens in mode A for this account, over the period and account choice kept
            // from the last query. Flow numbers of -1, empty dates and voucher type "0" fill the
            // ledger's remaining filter values.
            paramss["CMODE"] = "A";
            paramss["FtypeId"] = rowData.GetValue<string>("ftypeid", string.Empty);
            paramss["PeriodStart"] = PageParams["PeriodStart"];
            paramss["PeriodEnd"] = PageParams["PeriodEnd"];
            paramss["Account"] = PageParams["chk1"];
            paramss["ResultProid"] = PageParams["ResultProid"];
            paramss["beginFlowNo"] = "-1";
            paramss["EndFlowNo"] = "-1";
            paramss["BeginDate"] = "";
            paramss["EndDate"] = "";
            paramss["VoucherType"] = "0";
            sl.PageParams = paramss;
            sl.ExecuteMDI();
        }

        private void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows with no ftypeid, the same summary rows that ShowDetailed rejects, get a light
            // blue background so they stand out from account rows.
            IHashObject rowData = e.RowData as IHashObject;
            if (null == rowData)
                return;
            string ftypeid = rowData.GetValue<string>("ftypeid");
            if (string.IsNullOrEmpty(ftypeid))
            {
                e.BackColor = "#A6CAF0";
            }
        }

        /// <summary>
        /// Runs for each opening or closing balance cell and sets the text "0.00" in certain zero
        /// cases, leaving every other cell with its default text. fdc is compared as a string, so
        /// 1, -1 and 0 select debit-side, credit-side and unset handling.
        /// </summary>
        private void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            #region "修补借贷记账法"
            IHashObject rowData = e.RowData as IHashObject;
            if (null == rowData)
                return;
            Column column = e.Column;
            double value = FormatData.GetHashObject(rowData, column.DataField, 0d);
            string fdc = FormatData.GetHashObject(rowData, "fdc", 0).ToString();
            if (fdc == "1")//借方
            {
                // Because && binds tighter than ||, the test reads as (debit opening column with
                // zero credit opening, or debit closing column with zero credit closing) and a
                // zero cell value. For example, with fdc 1, jbeginbalance 0 and dbeginbalance 0
                // the debit opening cell shows "0.00", but if dbeginbalance were 500 it would keep
                // its default text.
                if ((column.DataField == "jbeginbalance" &&FormatData.GetHashObject(rowData, "dbeginbalance", 0d) == 0 || 
                    column.DataField == "jendbalance" && FormatData.GetHashObject(rowData, "dendbalance", 0d) ==0) && value ==0)
                {
                    e.Text = "0.00";
                    return;
                }
            }
            else if (fdc == "-1")//贷方
            {
                // Mirror of the debit case: a zero credit cell shows "0.00" only when the matching
                // debit balance is also zero, so a fully zero account shows its zero on its credit
                // side.
                if ((column.DataField == "dbeginbalance" && FormatData.GetHashObject(rowData, "jbeginbalance", 0d) == 0 || 
                    column.DataField == "dendbalance" && FormatData.GetHashObject(rowData, "jendbalance", 0d) == 0) && value == 0)
                {
                    e.Text = "0.00";
                    return; 

                }
            }
            else if (fdc == "0")//期初科目为空（体现在科目树） 
            {
                // With fdc "0", any zero balance cell, debit or credit, opening or closing, shows
                // "0.00" whatever the other side holds.
                if (column.DataField == "jbeginbalance" || column.DataField == "dbeginbalance" ||
                   column.DataField == "jendbalance" || column.DataField == "dendbalance")
                {
                    if (value ==0)
                    {
                        e.Text = "0.00";
                    }
                }
            }
            #endregion
        }

        private void DoQueryClick(object sender, EventArgs e)
        {
            FinanceInputBasePageAction action = new FinanceInputBasePageAction();
            action.PageParams["cmode"] = "A";
            action.Form.Ok += (sender1, e1) =>
            {
                // Row and page positions are captured before the refresh, so the grid stays on the
                // same page and the previously selected row is selected again afterwards.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                // Copying the result into PageParams makes later ShowDetailed calls use the new
                // period and account choice.
                action.ResultData.CopyTo(PageParams);
                MainForm.Grid.Pager.RefreshPage(action.ResultData, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                MainForm.FindControl<GraspLabel>("Period").Text = action.ResultData.GetValue<string>("ResultProid", string.Empty);
            };
            // The Ok handler is attached before ExecuteModal, and only that handler changes the
            // grid, PageParams and the period label.
            action.ExecuteModal();
        }
    }
}
