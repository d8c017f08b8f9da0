/*
 * A tree report page that serves five account views, chosen by the PageParams value "cmode": "c",
 * "o", "g", "e" and "t". For the chosen mode, Limit returns a permission number, AppendGridColumns
 * picks a grid configuration and builds three columns, and InitPage sets the title and adds the
 * bottom buttons. The button handlers read the selected row and pass its account id and name to
 * BookBaseDetaiFun helpers. An unrecognized mode gives a limit of 0, leaves ConfigID unchanged and
 * leaves the title empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using CarpaServer.Common.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report
{
    /// <summary>
    /// 系统生成的资产负债表树形体。现金银行，固定资产，其它收入统计，费用合计统计
    /// </summary>
    public class AccountCashBank : CarpaClientScheme.Report.TreeReportPage<CarpaServer.Report.Proxy.AccountCashBankServiceProxy>
    {
        public override int Limit()
        {
            // A null or unlisted mode matches no case and falls through to return 0, because a
            // switch on a null string does not throw. For example, "g" returns 285.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "c":
                    return 283;
                case "o":
                    return 284;
                case "g":
                    return 285;
                case "e":
                    return 286;
                case "t":
                    return 293;
            }

            return 0;
        }

        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.AllowSort = false;

            // There is no default branch, so an unknown mode keeps whatever ConfigID the grid
            // already had.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "c":
                    MainForm.Grid.ConfigID = 279;
                    break;
                case "o":
                    MainForm.Grid.ConfigID = 280;
                    break;
                case "g":
                    MainForm.Grid.ConfigID = 281;
                    break;
                case "e":
                    MainForm.Grid.ConfigID = 282;
                    break;
                case "t":
                    MainForm.Grid.ConfigID = 546;
                    break;
            }
            IList<Column> columns = new List<Column>();

            // The account column is keyed by atypeid. Its name field shows up in the grid as
            // "atypeid_afullname", which DoLoaded and the handlers use.
            var atype = (XWBaseInfoColumn)CarpaClient.Common.HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid"
                , true, true);
            atype.RowExpandField = "afullname";
            columns.Add(atype);

            Column colTotal = CarpaClient.Common.HHColumn.TotalColumn("本月发生额", "total", true, true);
            colTotal.Width = new DataGridLength(150);
            columns.Add(colTotal);

            // The cumulative amount is built from the expression "ttl + ttl00", so row values of
            // 100 and 50 show 150.
            var colLTotal = CarpaClient.Common.HHColumn.ExpressionNumberColumn("累计金额", "ltotal"
                , "ttl + ttl00", CarpaClient.DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            colLTotal.Width = new DataGridLength(200);
            columns.Add(colLTotal);

            return columns;
        }

        protected override void InitPage()
        {
            MainForm.Grid.PagerShowAll = true;

            string formTitle = string.Empty;
            //初始按钮
            var blank = new HSpacer();
            blank.Width = 10;
            // Inserting at index 0 puts the 10-wide spacer before any items FirstLeft already
            // holds.
            MainForm.FirstLeft.Items.Insert(0, blank);

            // The title shown for the page follows the same cmode values as Limit and
            // AppendGridColumns.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "c":
                    formTitle = "现金银行";
                    break;
                case "o":
                    formTitle = "其它收入统计";
                    break;
                case "g":
                    formTitle = "固定资产";
                    break;
                case "e":
                    formTitle = "费用合计统计";
                    break;
                case "t":
                    formTitle = "资产负债表（树形表）";
                    break;
            }

            Form.Title = formTitle;
            MainForm.PageTitle.Text = formTitle;

            var btnDetail = new Button();
            btnDetail.Text = "明细账本";
            btnDetail.Name = "Detail";
            btnDetail.Click += new EventHandler(DoDetailType);
            // Every button is registered in MainForm.Controls and also placed in the BottomLeft
            // bar.
            MainForm.Controls.Add(btnDetail);
            MainForm.BottomLeft.Items.Add(btnDetail);

            var btnHistory = new Button();
            btnHistory.Text = "历史记录";
            btnHistory.Name = "History";
            btnHistory.Click += new EventHandler(DoQueryType);
            MainForm.Controls.Add(btnHistory);
            MainForm.BottomLeft.Items.Add(btnHistory);

            var btnEveryMonth = new Button();
            btnEveryMonth.Text = "每月比较";
            btnEveryMonth.Name = "EveryMonth";
            btnEveryMonth.Click += new EventHandler(DoEveryMonth);
            MainForm.Controls.Add(btnEveryMonth);
            MainForm.BottomLeft.Items.Add(btnEveryMonth);

            // The department-detail button exists only in mode "o".
            if (PageParams.GetValue<string>("cmode") == "o")
            {
                var btnDeptDetai = new Button();
                btnDeptDetai.Text = "部门明细";
                btnDeptDetai.Name = "DepartDetail";
                btnDeptDetai.Click += new EventHandler(DoDepartDetail);
                MainForm.Controls.Add(btnDeptDetai);
                MainForm.BottomLeft.Items.Add(btnDeptDetai);
            }

            MainForm.Grid.ShowFooter = false;

            // DoLoaded runs on each Loaded event of the grid and stops users from hiding the
            // account-name column.
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.AllowBaseInfoFilter = false;

            // The title depends only on cmode, so this test enables column hiding just in mode
            // "c".
            if (MainForm.PageTitle.Text == "现金银行")
                MainForm.Grid.AllowHideColumn = true;
        }

        #region 控件事件处理方法

        //History
        internal void DoQueryType(object sender, EventArgs e)
        {
            var grid = MainForm.FindControl<XWGrid>("Grid");
            string cmode = PageParams.GetValue<string>("cmode");

            // The whole PageParams is passed on together with the grid and the mode.
            BookBaseDetaiFun.DoHistoryType(grid, cmode, PageParams);
        }
        //Detail
        internal void DoDetailType(object sender, System.EventArgs e)
        {
            // Permission 314 is checked before any detail book opens.
            UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.Query, 1));


            var grid = MainForm.FindControl<XWGrid>("Grid");
            // The period comes from ServerContext, not from PageParams.
            string period = ServerContext["period"].ToString();
            string cmode = PageParams.GetValue<string>("cmode");

            BookBaseDetaiFun.DoBookBaseDetai(grid, period, cmode);
        }
        /// <summary>
        /// 每月比较
        /// </summary>
        internal void DoEveryMonth(object sender, EventArgs e)
        {
            // Without a selected row the handler returns silently, before the permission 315
            // check.
            if (MainForm.FindControl<XWGrid>("Grid").SelectedRowData == null)
                return;
            UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(315, OperatorLimit.Query, 1));

            #region AtypeID ptypeid btypeid etypeid afullname AType

            var row = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
            string atypeId = row.GetValue<string>("atypeid");
            string afullName = row.GetValue<string>("atypeid_afullname");

            var param = new HashObject();
            // The monthly view is opened in mode "a", filtered by account only. The other type ids
            // are sent empty, and the page's own mode travels along as "szcmode".
            param["cmode"] = "a";
            param["atypeid"] = atypeId;

            param["ptypeid"] = string.Empty;
            param["btypeid"] = string.Empty;
            param["etypeid"] = string.Empty;
            param["ktypeid"] = string.Empty;

            param["afullname"] = afullName;
            param["operatorid"] = CarpaClient.UserInfo.UserID;
            param["szcmode"] = PageParams.GetValue<string>("cmode");

            BookBaseDetaiFun.DoEveryMonth(param);

            #endregion AtypeID ptypeid btypeid etypeid afullname AType
        }
        /// <summary>
        /// 部门明细
        /// </summary>
        internal void DoDepartDetail(object sender, EventArgs e)
        {
            if (MainForm.FindControl<XWGrid>("Grid").SelectedRowData == null)
                return;
            var rowData = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;

            int iRowIndex = MainForm.Grid.SelectedRowIndex;
            // The account id is read through SelectedRowIndex and GetRowData, while the name comes
            // from SelectedRowData.
            string atypeId = MainForm.Grid.GetRowData(iRowIndex).GetValue<string>("atypeid");

            string atypeFullName = rowData.GetValue<string>("atypeid_afullname");

            bool bo = PageParams.GetValue<string>("cmode") == "s" && atypeId == "0000500002";
            UIUtils.CheckError(bo, "【利润】科目没有明细账！");

            BookBaseDetaiFun.DoDeptOtherCash(atypeFullName, atypeId, "Q");
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.FindColumn("atypeid_afullname").AllowHide = false;
        }
        #endregion 控件事件处理方法
    }
}
