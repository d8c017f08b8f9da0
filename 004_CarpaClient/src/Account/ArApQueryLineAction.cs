/*
 * Linear report of branch receivables or payables. The "flag" page parameter chooses the title,
 * column captions and grid config. A separate column pager moves through column pages, and its
 * page count comes from the grid summary. Row actions drill into the detail page or reopen the
 * query input with this page's parameters.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Account;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Carpa.Net;


namespace CarpaClient.Account
{
    /// <summary>
    /// 「ArApQueryLine页面Action类」
    /// </summary>
    public class ArApQueryLineAction : PageAction<ArApQueryLineForm, ArApQueryLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            doLoaded();
            AppUtils.PrintButtonVisible(base.Form.btnPrint);
        }

        private void doLoaded()
        {
            // Receivable wording and grid config 1 are the default, and a missing flag reads as
            // "a". Only a flag of "p" switches to payable captions and config 2.
            string title = "分支机构应收查询-线性表";
            Form.grid.Columns["ar"].Caption = "应收余额";
            Form.grid.Columns["ap"].Caption = "预收余额";
            Form.grid.ConfigID = 1;

            if (PageParams.GetValue<string>("flag", "a") == "p")
            {
                title = "分支机构应付查询-线性表";
                Form.grid.Columns["ar"].Caption = "应付余额";
                Form.grid.Columns["ap"].Caption = "预付余额";
                Form.grid.ConfigID = 2;
            }

            Form.Title = title;
            Form.lblTitle.Text = title;

            // One title is shared by the window, the heading label, the print report name and the
            // column pager's summary label.
            Form.Print.ReportName = title;
            Form.pgCustomer.SummaryLabel = title;
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // Nothing happens without a selected row. The traveler is given "typeid" as its key
            // field.
            if (data == null) return;

            new DetailTraveler("typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction)));
        }

        public void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction));
            IHashObject pageParams = new HashObject();
            this.PageParams.CopyTo(pageParams);
            // The input page gets a separate map holding all current parameters, with "form" set
            // to the line variant: "apdis" becomes "apdisline" and anything else becomes
            // "ardisline". ToString is called on this page's "form" entry directly.
            pageParams["form"] = "ardisline";
            if (this.PageParams["form"].ToString() == "apdis")
            {
                pageParams["form"] = "apdisline";
            }
            action.PageParams = pageParams;
            action.ExecuteModal();
        }

        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            MultiHeadPagerEvent multiPageEvent = new MultiHeadPagerEvent();
            // A column-pager change is sent to the grid as the "pageno" query parameter.
            multiPageEvent.doPagerIndexChanged((DataPager)sender, "pageno", Form.grid);
        }

        public  void DoSummaryLoaded(object sender, EventArgs e)
        {
            // The summary field "_columnpagecount" holds the number of column pages. For example,
            // 3 initializes the column pager with three pages.
            int num = (sender as DataGrid).GetSummaryValue<int>("_columnpagecount");
            Form.pgCustomer.Init(num);
        }
        #region 方法   
        public ArApQueryLineAction(ArApQueryLineForm form) : base(form) { }
        public ArApQueryLineAction() { }
        protected override ArApQueryLineForm CreateForm()
        {
            return GamlReader.LoadForm<ArApQueryLineForm>("Account/ArApQueryLine.gaml");
        }
        #endregion
    }
}
