/*
 * Builds the business results (profit) tree report on top of TreeReportPage: it defines an
 * unsortable grid with an account column and two amount columns, sets the title, and adds four
 * bottom buttons. Each button works on the grid named Grid, mostly its selected row, and passes
 * the account id and name to BookBaseDetaiFun to open the detail ledger, history, department
 * detail or monthly comparison. The detail ledger and monthly comparison buttons first pass a
 * permission check to UIUtils.CheckError. When the grid loads, the account name column is locked
 * against hiding.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report
{
    #region 窗口
    /// <summary>
    /// 经营情况表（利润表）
    /// </summary>
    public class AccountBusiness : TreeReportPage<AccountBusinessServiceProxy>
    {
        public override int Limit()
        {
            return 292;
        }

        #region 表格列
        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.AllowSort = false;
            IList<Column> columns = new List<Column>();
            // The cast reaches RowExpandField and requires AtypeColumn to return an
            // XWBaseInfoColumn, else an InvalidCastException is raised.
            XWBaseInfoColumn atypeColumn = (XWBaseInfoColumn)HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true);
            atypeColumn.RowExpandField = "afullname";
            columns.Add(atypeColumn);
            // MONTHS holds the current month's amount and TOTAL the cumulative amount, at widths
            // 150 and 200.
            Column monthColumn = HHColumn.TotalColumn("本月发生额", "MONTHS", true, true);
            monthColumn.Width = new DataGridLength(150);
            columns.Add(monthColumn);
            Column totalColumn = HHColumn.TotalColumn("累计金额", "TOTAL", true, true);
            totalColumn.Width = new DataGridLength(200);
            columns.Add(totalColumn);
            return columns;
        }
        #endregion

        #region 初始化页面
        protected override void InitPage()
        {
            string title = string.Empty;
            HSpacer spacer = new HSpacer();
            spacer.Width = 10;
            // The spacer at index 0 shifts the first left toolbar group by 10.
            MainForm.FirstLeft.Items.Insert(0, spacer);
            title = "经营情况表（利润表）";
            Form.Title = title;
            MainForm.PageTitle.Text = title;

            // Each of the four buttons is added to MainForm.Controls and also shown in BottomLeft,
            // with its handler wired once per InitPage call.
            Button detailButton = new Button();
            detailButton.Text = "明细账本";
            detailButton.Name = "Detail";
            detailButton.Click += new EventHandler(DoDetailType);
            MainForm.Controls.Add(detailButton);
            MainForm.BottomLeft.Items.Add(detailButton);

            Button historyButton = new Button();
            historyButton.Text = "历史记录";
            historyButton.Name = "History";
            historyButton.Click += new EventHandler(DoQueryType);
            MainForm.Controls.Add(historyButton);
            MainForm.BottomLeft.Items.Add(historyButton);

            Button departButton = new Button();
            departButton.Text = "部门明细";
            departButton.Name = "DepartDetail";
            departButton.Click += new EventHandler(DoDepartDetail);
            MainForm.Controls.Add(departButton);
            MainForm.BottomLeft.Items.Add(departButton);

            Button monthButton = new Button();
            monthButton.Text = "每月比较";
            monthButton.Name = "EveryMonth";
            monthButton.Click += new EventHandler(DoEveryMonth);
            MainForm.Controls.Add(monthButton);
            MainForm.BottomLeft.Items.Add(monthButton);

            // The lock on the account name column is applied in DoLoaded, on the grid's Loaded
            // event.
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
            MainForm.Grid.ShowFooter = false;
            MainForm.Grid.AllowBaseInfoFilter = false;
        }
        #endregion

        #region 按键
        /// <summary>
        /// 历史记录
        /// </summary>
        internal void DoQueryType(object sender, EventArgs e)
        {
            // Opens history for the current grid with mode "S" and this page's parameters.
            BookBaseDetaiFun.DoHistoryType(MainForm.FindControl<XWGrid>("Grid"), "S", PageParams);
        }

        /// <summary>
        /// 明细账本
        /// </summary>
        internal void DoDetailType(object sender, EventArgs e)
        {
            // A false result from the permission check makes the CheckError condition true, before
            // any grid access.
            UIUtils.CheckError(!LimitUtils.Limit(314, OperatorLimit.查询, 1));
            XWGrid grid = MainForm.FindControl<XWGrid>("Grid");
            // The current period from ServerContext is passed as text, with an empty extra
            // argument.
            string period = ServerContext["period"].ToString();
            BookBaseDetaiFun.DoBookBaseDetai(grid, period, "");
        }

        /// <summary>
        /// 每月比较
        /// </summary>
        internal void DoEveryMonth(object sender, EventArgs e)
        {
            // Without a selected row the handler returns silently, before the permission check.
            if (MainForm.FindControl<XWGrid>("Grid").SelectedRowData == null) return;
            UIUtils.CheckError(!LimitUtils.Limit(315, OperatorLimit.查询, 1));
            IHashObject row = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
            string atypeid = row.GetValue<string>("atypeid");
            string afullname = row.GetValue<string>("atypeid_afullname");
            // Only atypeid is filled; ptypeid, btypeid, etypeid and ktypeid are empty strings,
            // cmode is "a", and szcmode carries this page's own cmode parameter.
            IHashObject param = new HashObject();
            param["cmode"] = "a";
            param["atypeid"] = atypeid;
            param["ptypeid"] = string.Empty;
            param["btypeid"] = string.Empty;
            param["etypeid"] = string.Empty;
            param["ktypeid"] = string.Empty;
            param["afullname"] = afullname;
            param["operatorid"] = UserInfo.UserID;
            param["szcmode"] = PageParams.GetValue<string>("cmode");
            BookBaseDetaiFun.DoEveryMonth(param);
        }

        /// <summary>
        /// 部门明细
        /// </summary>
        internal void DoDepartDetail(object sender, EventArgs e)
        {
            if (MainForm.FindControl<XWGrid>("Grid").SelectedRowData == null) return;
            IHashObject row = MainForm.FindControl<XWGrid>("Grid").SelectedRowData;
            string atypeid = row.GetValue<string>("atypeid");
            string afullname = row.GetValue<string>("atypeid_afullname");
            // Accounts whose id starts with 00005 get the no-detail message. Example: 0000500003
            // matches the prefix and CheckError gets afullname plus the message; 0000300001 goes
            // on to DoDeptOtherCash with mode "J".
            UIUtils.CheckError(atypeid.Substring(0, 5) == "00005" || atypeid == "0000500001" || atypeid == "0000500002", afullname + "科目没有明细账！");
            BookBaseDetaiFun.DoDeptOtherCash(afullname, atypeid, "J");
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // AllowHide false keeps the account name column from being hidden.
            MainForm.Grid.FindColumn("atypeid_afullname").AllowHide = false;
        }
        #endregion
    }
    #endregion
}
