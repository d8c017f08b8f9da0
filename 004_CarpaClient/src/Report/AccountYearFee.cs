/*
 * Tree report of yearly fees with one row per account type, expandable by its full name, a total
 * column for each of the twelve months, and a computed sum. AppendGridColumns sets up the grid and
 * its columns. InitPage sets the title, hides the footer and adds a detail-ledger button. The
 * button opens the ledger detail for the grid and the current period.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient;
using GraspControls;









namespace CarpaClient.Report
{
    public class AccountYearFee : TreeReportPage<TAccountYearFeeServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
        
        protected override IList<Column> AppendGridColumns()
        {
            this.MainForm.Grid.ConfigID = 283;
            this.MainForm.Grid.AllowSort = false;
            IList<Column> columns = new List<Column>();
            XWBaseInfoColumn AtypeColumn = ((XWBaseInfoColumn)(HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true)));
            AtypeColumn.RowExpandField = "afullname";
            columns.Add(AtypeColumn);
            columns.Add(HHColumn.TotalColumn("一月", "total01", true, true));
            columns.Add(HHColumn.TotalColumn("二月", "total02", true, true));
            columns.Add(HHColumn.TotalColumn("三月", "total03", true, true));
            columns.Add(HHColumn.TotalColumn("四月", "total04", true, true));
            columns.Add(HHColumn.TotalColumn("五月", "total05", true, true));
            columns.Add(HHColumn.TotalColumn("六月", "total06", true, true));
            columns.Add(HHColumn.TotalColumn("七月", "total07", true, true));
            columns.Add(HHColumn.TotalColumn("八月", "total08", true, true));
            columns.Add(HHColumn.TotalColumn("九月", "total09", true, true));
            columns.Add(HHColumn.TotalColumn("十月", "total10", true, true));
            columns.Add(HHColumn.TotalColumn("十一月", "total11", true, true));
            columns.Add(HHColumn.TotalColumn("十二月", "total12", true, true));
            // 合计 is calculated from the row's own month fields, e.g. total01 100, total02 50 and
            // the rest 0 give 150.
            columns.Add(HHColumn.ExpressionNumberColumn("合计", "hj", "total01+total02+total03+total04+total05+total06+total07+total08+total09+total10+total11+total12", DitDefInfo.DitTotal, "total", true, false, true, HorizontalAlignment.Right));
            return columns;
        }
        
        
        internal void DobtnListBook(object sender, EventArgs e)
        {
            // Opening the ledger needs operator limit 314 with OperatorLimit.ShowCash; without it,
            // CheckError stops here.
            UIUtils.CheckError(!LimitUtils.Limit(314, CarpaServer.Common.Proxy.OperatorLimit.ShowCash, 1));
            XWGrid grid = this.MainForm.FindControl<XWGrid>("Grid");
            // The period is read from ServerContext as a string and passed with the grid to
            // BookBaseDetaiFun.DoBookBaseDetai.
            string strT2 = ((object)this.ServerContext["period"]).ToString();
            BookBaseDetaiFun.DoBookBaseDetai(grid, strT2, "");
        }
        
        
        public override int Limit()
        {
            return 287;
        }
        
        protected override void InitPage()
        {
            this.Form.Title = "年度费用报表";
            this.MainForm.PageTitle.Text = "年度费用报表";
            Button btnListBook = new Button();
            btnListBook.Text = "明细账本";
            btnListBook.Name = "ListBook";
            btnListBook.Click += this.DobtnListBook;
            this.MainForm.Controls.Add(btnListBook);
            this.MainForm.BottomLeft.Items.Add(btnListBook);
            this.MainForm.Grid.ShowFooter = false;
        }
    }
}
