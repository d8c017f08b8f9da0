/*
 * Runs the borrow and lend summary report. PageParams["type"] selects lending ("Lend") or
 * borrowing (any other value), and PageParams["mode"] selects grouping: 1 groups by trading unit
 * and 2 groups by goods. doChangeMode switches the mode and its labels, then reloads. doGotoDetail
 * takes the selected row's id as a filter and switches mode, so choosing a unit shows its goods
 * and choosing a goods item shows its units. doGoBack clears that filter and switches back.
 * doQueryDetail, doFilter and doQuery each open a modal dialog and use its OK result to open the
 * detail page or refresh the grid.
 */
using System;
using System.ComponentModel;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using Carpa.Collections;

using CarpaServer.Base.Proxy;
using System.Windows;
using CarpaClient.QP.Base;
using CarpaClient.Common;
using CarpaClient.Account;

namespace CarpaClient.LendBorrow
{
	public class LendBorrowSearchAction : ReportBasePager<LendBorrowSearchForm, CarpaServer.LendBorrow.Proxy.LendBorrowSearchServiceProxy>
	{
        /// <summary>
        /// Tracks the grid height. A value of 1 means the grid is at its preset height. A value of
        /// 2 means a drilled-in view, where the grid is 20 shorter to make room for the header
        /// label.
        /// </summary>
        private double i;
		public override void Initialize()
		{
			base.Initialize();
            // With no stypeid parameter, the default branch name is shown. Otherwise sfullname is
            // shown, or a fixed label when sfullname is empty.
            Form.stype.Text = !PageParams.ContainsKey("stypeid")? MainAction.DefaultStypeName:(PageParams["sfullname"].ToString() == ""? "所辖分支机构": PageParams["sfullname"].ToString());
            Form.stype.IsVisible = SysData.IfSType;
            Form.btnStype.IsVisible = SysData.IfSType;
            i = 1;
		}
        public override bool ExportLimit()
        {
            // The type "Lend" uses the lend export permission, and any other type uses the borrow
            // permission. PrintLimit follows the same rule.
            return (base.PageParams.GetValue<string>("type") == "Lend" ? Limit.LIMIT_LEND_SEARCH_EXPORT : Limit.LIMIT_BORROW_SEARCH_EXPORT);
        }
        public override bool PrintLimit()
        {
            return (base.PageParams.GetValue<string>("type") == "Lend" ? Limit.LIMIT_LEND_SEARCH_PRINT : Limit.LIMIT_BORROW_SEARCH_PRINT);
        }
		/// <summary>
		/// 自由筛选
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doFilter(object sender,EventArgs e)
		{
            var action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangePtypeAction));
            // Mode 1 filters on trading units (btype, column prefix b), and any other mode filters
            // on goods (ptype, prefix p).
            action.PageParams["reportname"] = PageParams["mode"].ToString() == "1" ? "请输入单位的筛选范围" : "请输入商品的筛选范围";
            action.PageParams["dbname"] = PageParams["mode"].ToString() == "1" ? "btype" : "ptype";
            string DbName = PageParams["mode"].ToString() == "1" ? "b" : "p";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject reObj = action.Form.SaveData();
                IHashObject filVal = new HashObject();
                if (reObj["usercode"] != null)
                {
                    // The typed code and name become LIKE clauses on the prefixed columns, with
                    // single quotes doubled inside the literal. With prefix b and the code 12,
                    // this gives "and busercode LIKE '%12%' ". The result is also kept in
                    // PageParams["filtval"].
                    filVal["filtval"] = "and " + DbName + "usercode LIKE '%" + reObj["usercode"].ToString().Replace("'", "''") + "%' ";
                }
                if (reObj["fullname"] != null)
                {
                    filVal["filtval"] = filVal["filtval"] + " AND " + DbName + "fullname LIKE '%" + reObj["fullname"].ToString().Replace("'", "''") + "%' ";
                }
                this.PageParams["filtval"] = filVal["filtval"];
                Form.Grid.Pager.Refresh(filVal);
            };
		}
        /// <summary>
        /// 切换借贷模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeMode(object sender,EventArgs e)
        {
            // Does nothing while the pager is loading, so a second click cannot switch the mode in
            // the middle of a load.
            if (Form.Grid.Pager.IsLoading) return;
            // Sets the grid's ConfigID again, to 1000 for Lend and 2000 otherwise, before the grid
            // is refreshed.
            doFormLoading(sender, e);
            if (PageParams["mode"].ToString() == "1")
            {
                // The mode is stored here as an int, so every check compares the ToString() value
                // with "1" or "2".
                PageParams["mode"] = 2;
                Form.filter.Text="筛选商品";
                Form.querymode.Text="按往来单位统计";
                Form.lendborrowtype.Text = PageParams["type"].ToString()=="Lend"?"借出单位":"借进单位";
            }
            else if (PageParams["mode"].ToString() == "2")
            {
                PageParams["mode"] = 1;
                Form.filter.Text="筛选单位";
                Form.querymode.Text="按商品统计";
                Form.lendborrowtype.Text = PageParams["type"].ToString()=="Lend"?"借出商品":"借进商品";
            }
            // The grid's DataSource is cleared before the refresh so no rows from the old grouping
            // remain on screen.
            this.Form.Grid.DataSource = null;
            Form.Grid.Pager.Refresh(PageParams);
        }
        /// <summary>
        /// 查询往来单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQueryDetail(object sender, EventArgs e)
        {
            var item=Form.Grid.SelectedRowData;
            if (item == null) return;
            // Mode 1 rows are units, so only btypeid is set. Mode 2 rows are goods, so only
            // ptypeid is set. The other id is blanked so the detail page is not filtered by an old
            // value.
            if (PageParams["mode"].ToString() == "1")
            {
                PageParams["ptypeid"] = "";
                PageParams["btypeid"] = item["btypeid"];
            }
            else if (PageParams["mode"].ToString() == "2")
            {
                PageParams["ptypeid"] = item["ptypeid"];
                PageParams["btypeid"] = "";  
            }

            var action = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                this.PageParams["begindate"] = data["startdate"];
                this.PageParams["enddate"] = data["enddate"];
                // Copies stypeid from the pager's current query so the detail page uses the same
                // branch as this report.
                this.PageParams["stypeid"] = this.Form.Grid.Pager.QueryParams.Clone()["stypeid"];//返回查询参数
                PageAction a = ObjectFactory.Create<PageAction>(typeof(LendBorrowSearchDetailAction));//不用GoToAction,需保证两个页面与本页面用的是同一个数据源
                // Gives the detail page this page's own PageParams object rather than a copy, so
                // both pages work on the same parameters.
                a.PageParams = this.PageParams;
                a.ExecuteMDI();
            };

        }
        /// <summary>
        /// 查看往来单位-商品统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGoBack(object sender, EventArgs e)
        {
            Form.goback.IsVisible = false;
            PageParams["filt"] = "";
            PageParams["filtval"] = "";
            Form.headnamePtype.IsVisible = false;
            Form.headnameStype.IsVisible = false;
            Form.querymode.IsVisible = true;
            Form.lendborrowtype.IsVisible = true;
            doChangeMode(sender, e);
            // Restores the 20 taken away in doGotoDetail. For example, a grid 380 tall in the
            // drilled-in view returns to 400.
            Form.Grid.Height=Form.Grid.ActualHeight + 20;
            i = 1;
        }
        /// <summary>
        /// 查看往来单位或商品统计明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGotoDetail(object sender, EventArgs e)
        {
            var item = Form.Grid.SelectedRowData;
            // With no row selected, the mode only switches, and no filter or header is set.
            if (item == null) { doChangeMode(sender, e); return; }
            if (PageParams["mode"].ToString() == "1")
            {
                PageParams["filt"] = item["btypeid"];
                Form.headnameStype.IsVisible=true;
                Form.headnamePtype.IsVisible=false;
                Form.headnameStype.Text = "【" + item["bfullname"] + "】"; 
                Form.headnameStype.ReportField = "当前往来名称："; 
                // The grid is shrunk only on the first drill-in, while i is 1. A grid 400 tall
                // becomes 380 and keeps that height when the user drills in again with i at 2.
                if (i==1) Form.Grid.Height = Form.Grid.ActualHeight - 20;//缩小前的预设大小
            }
            else
            {
                PageParams["filt"] = item["ptypeid"];
                Form.headnamePtype.IsVisible=true;
                Form.headnameStype.IsVisible=false;
                Form.headnamePtype.Text = "【" + item["pfullname"] + "】";
                Form.headnamePtype.ReportField = "当前商品名称：";
                if (i == 1) Form.Grid.Height = Form.Grid.ActualHeight - 20;//缩小前的预设大小
            }
            PageParams["filtval"] = "";
            // doChangeMode runs after filt is set, so the refresh in the other mode is limited to
            // the chosen unit or goods item.
            doChangeMode(sender, e);
            Form.querymode.IsVisible = false;
            Form.lendborrowtype.IsVisible = false;
            Form.goback.IsVisible = true;
            i = 2;
        }
        public void doFormLoading(object sender, EventArgs e)
        {
            int configId = 0 ;
            string lendborrow = PageParams["type"].ToString();
            if (lendborrow.Equals("Lend"))
            {
                configId += 1000;
            }
            else
            {
                configId += 2000;
            }
            Form.Grid.ConfigID = configId;
        }

        /// <summary>
        /// 由查询进来的查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SearchStypeAction));
            action.PageParams["typename"] = "rmstype";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData(); 
                // Refreshes with the branch that was picked. The callback passed here updates the
                // branch label once the refresh completes, and uses a fixed label when sfullname
                // is empty.
                this.Form.Grid.Pager.RefreshPage(data, delegate() { this.Form.stype.Text = data["sfullname"].ToString() == "" ? "所辖分支机构" : data["sfullname"].ToString(); });
            };
        }

        public LendBorrowSearchAction(LendBorrowSearchForm form) : base(form)
        {
        }

        public LendBorrowSearchAction()
        {
        }

        protected override LendBorrowSearchForm CreateForm()
        {
            return GamlReader.LoadForm<LendBorrowSearchForm>("LendBorrow/LendBorrowSearch.gaml");
        }
	}
	
}
