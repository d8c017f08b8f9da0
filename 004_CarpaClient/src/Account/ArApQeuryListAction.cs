/*
 * Runs a paged report that lists the receivables or payables distribution per partner, with a
 * second pager over branch columns. The flag page parameter picks the side: "p" switches the
 * titles, grid configuration and limit columns to payables, and anything else keeps receivables. A
 * query dialog merges its data into PageParams, after which doIni reapplies the layout and the
 * grid reloads. A detail dialog leads on to an MDI ledger page seeded from the grid's query
 * parameters. Print and export permissions follow the same flag rule.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;

using CarpaClient.Plug;
using CarpaClient.Utils;
using System.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
namespace CarpaClient.Account
{
    public class ArApQeuryListAction : ReportBasePager<ArApQeuryListForm, CarpaServer.Account.Proxy.ArApQeuryListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            doIni();
            AppUtils.PrintButtonVisible(Form.btnPrint);
        }

        /// <summary>
        /// A missing flag counts as "a"; any other flag falls through to the payables print
        /// permission.
        /// </summary>
        public override bool PrintLimit()
        {
            if (PageParams.GetValue<string>("flag", "a") == "a")
            {
                return Limit.LIMIT_GATHERING_SEARCH_STYPE_PRINT;
            }
            return Limit.LIMIT_PAY_SEARCH_STYPE_PRINT;
        }

        /// <summary>
        /// Same flag rule as PrintLimit, applied to the export permissions.
        /// </summary>
        public override bool ExportLimit()
        {
            if (PageParams.GetValue<string>("flag", "a") == "a")
            {
                return Limit.LIMIT_GATHERING_SEARCH_STYPE_EXPORT;
            }
            return Limit.LIMIT_PAY_SEARCH_STYPE_EXPORT;
        }
        #region 方法
        //加载界面信息
        private void doIni()
        {
            // includepre only adds a suffix to the title. The suffix text differs for payables, so
            // it is recomputed inside the payables branch.
            bool includepre = PageParams.GetValue<bool>("includepre", false);
            string existpre = "";
            if (includepre == true)
            {
                existpre = "（包含预收）";
            }
            string formtitle = "往来单位应收分布" + existpre;
            // Receivables settings are applied first and then overridden for payables. Because of
            // this, calling doIni again after a query can switch the layout in either direction.
            Form.grid.ConfigID = 1;
            Form.grid.Columns["limit"].IsVisible = true;
            Form.grid.Columns["arlimit"].IsVisible = true;
            // The flag defaults to "a" here, so a missing flag gives the receivables layout
            // (config 1), as the print and export checks do.
            if (PageParams.GetValue<string>("flag","a") == "p")
            {
                if (includepre == true)
                {
                    existpre = "（包含预付）";
                }
                formtitle = "往来单位应付分布" + existpre;
                Form.grid.ConfigID = 2;
                Form.grid.Columns["limit"].IsVisible = false;
                Form.grid.Columns["arlimit"].IsVisible = false;
            }
            Form.Title = formtitle;

            Form.lblTitle.Text = formtitle;
            // The report name reuses the title, so a printout carries the same heading as the
            // screen.
            Form.Print.ReportName = formtitle;
            Form.pgCustomer.SummaryLabel = "分支机构信息";
        }
        //查询条件
        public void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(ArApCx_InputAction));
            // notre is written before the copy and pageno after it, so pageno is 1 whatever
            // PageParams held.
            action.PageParams["notre"] = 1;
            PageParams.CopyTo(action.PageParams);
            action.PageParams["pageno"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                // An empty btypeid is replaced by a code built from the b and g flags, and an
                // empty or null stypeid is set to an empty string before the data is merged.
                if (string.IsNullOrEmpty(data.GetValue<string>("btypeid")))
                {
                    data["btypeid"] = getBTypeId(data);
                }
                if (string.IsNullOrEmpty(data.GetValue<string>("stypeid")))
                    data["stypeid"] = "";
                // The dialog data is merged into PageParams before doIni, so the layout reads the
                // new flag. The branch pager is then reset to its first page.
                data.CopyTo(this.PageParams);
                doIni();
                GridPagerRefresh.doGridPagerRefresh(data, null, null, this.Form.grid);
                Form.pgCustomer.PageIndex = 0;
            };
        }
        //处理往来单位类型标识
        private string getBTypeId(IHashObject data)
        {
            // The code starts as 00000, and g is tested after b. So b=true with g=false gives
            // 00001, and both true gives 00002. A null value converts to false.
            string s = "00000";
            if(Convert.ToBoolean(data["b"]))
            {
                s = "00001";
            }
            if (Convert.ToBoolean(data["g"]))
            {
                s = "00002";
            }
            return s;
        }
        //查看明细帐
        public void doShowDetail(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // A row whose sonnum is above 0 is reported through CheckError before any dialog
            // opens.
            UIUtils.CheckError((Convert.ToInt32(row["sonnum"]) > 0), "不能选择某类往来单位查看明细账本！");
            var action = ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction));

            PageParams.CopyTo(action.PageParams);
            action.PageParams["notre"] = 1;
            action.PageParams["stypeid"] = PageParams["stypeid"];
            action.PageParams["sfullname"] = PageParams["sfullname"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();//查询参数
                var queryParams = Form.grid.Pager.QueryParams;//表格参数
                var oAction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.ArApCx_DetailAction));//查看明细帐的action
                // The ledger page starts from a clone of PageParams, so its edits do not reach
                // this page. It then takes the grid's current query parameters, and finally the
                // dialog's dates, stypeid and sfullname plus the row's typeid.
                oAction.PageParams = this.PageParams.Clone(); //初始化新打开的actionparams
                queryParams.CopyTo(oAction.PageParams);//copy表格参数到actionparams,为actionParams赋初值
                //为actionParams赋值
                oAction.PageParams["startdate"] = data["startdate"];
                oAction.PageParams["typeid"] = row["typeid"];
                oAction.PageParams["enddate"] = data["enddate"];
                oAction.PageParams["stypeid"] = data["stypeid"];
                oAction.PageParams["sfullname"] = data["sfullname"];
                oAction.ExecuteMDI();
            };
        }
        public void doShowHistory(object sender, EventArgs e)
        {
        }
        //查看对账帐
        public void doShowLine(object sender, EventArgs e)
        {
            // Opens the line page for the selected grid row, passing the key names btype, btypeid
            // and typeid.
            new LineTwoTraveler("btype", "btypeid", "typeid", "")
           .ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApQueryLineAction)));
        }
        //往来单位切换分页
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            MultiHeadPagerEvent mhp = new MultiHeadPagerEvent();
            // The branch pager's index change is handed on with pageno as the parameter name and
            // the main grid as the target.
            mhp.doPagerIndexChanged(sender as Galbenia.Windows.Controls.DataPager, "pageno", Form.grid);
        }
        //分支机构加载
        public void DoSummaryLoaded(object sender, EventArgs e)
        {
            // The summary row supplies the expanded column count, and the branch pager is
            // initialised with that count.
            int count = (sender as DataGrid).GetSummaryValue<int>("_expandcolumncount");
            Form.pgCustomer.Init(count);
        }
        #endregion
        #region 单击查看明细帐
        public void doClik(object sender, EventArgs e)
        {
            // A single click behaves exactly like the detail command, including the sonnum check.
            doShowDetail(sender, e);
        }
        #endregion

        public ArApQeuryListAction(ArApQeuryListForm form)
            : base(form)
        {
        }

        public ArApQeuryListAction()
        { }

        protected override ArApQeuryListForm CreateForm()
        {
            return GamlReader.LoadForm<ArApQeuryListForm>("Account/ArApQeuryList.gaml");
        }
    }
}
