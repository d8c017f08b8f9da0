/*
 * Shows a department report in one of two modes, tree or flat list, chosen by the "treeOrList"
 * page parameter. The report covers sales receivables, collections split into cash and bank, a
 * computed collection rate, current-period receivables and payables, and balances. InitPage sets
 * the title and hooks the grid's bind, load and double-click handlers in both modes. In tree mode
 * only, it also adds query, list and ledger buttons and ties the tree and grid hierarchy to
 * department ids. The list button opens a new copy of this page in list mode with this page's
 * parameters. The ledger button, or a double-click on a row with no children, opens a department
 * ledger page built from the selected row and the current date range.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient;
using Carpa.Collections;
using System.Windows;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using GraspControls;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Input;

namespace CarpaClient.Report
{
    /// <summary>
    ///部门回款统计
    /// </summary>
    public class GetDType : ReportPage<CarpaServer.Report.Proxy.GetDTypeServiceProxy>
    {

        /// <summary>
        /// 是否为列表模式
        /// </summary>
        public bool IsList { get { return PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List; } }


        public override int Limit()
        {
            return 466;
        }


        /// <summary>
        /// 这个方法被用来追加自定义列。
        /// </summary>
        /// <returns>The columns.</returns>
        protected override IList<Column> AppendGridColumns()
        {
            // Tells the main action whether the page is a tree and picks a different grid
            // configuration id for each mode. IsList is re-read from PageParams, so the choice
            // follows the parameters the page was opened with.
            MainAction.isTree = !IsList;
            MainForm.Grid.ConfigID = IsList ? 675 : 673;

            IList<Column> columns = new List<Column>();
            // The first column identifies each row by department: it is keyed on dtypeid and shows
            // the department code and full name.
            columns.Add(CarpaClient.Common.HHColumn.DtypeColumn("dusercode,dfullname", "部门", "dtypeid", true, true, "*@#$%8"));
            // Groups the two sales totals under one "销售" header. The later "回款", "本期发生" and "当前余额"
            // groups use the same nesting pattern.
            Column column = new Column();
            column.Caption = "销售";
            column.DataField = "sale";
            column.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("应收合计", "saletotal", true, true));
            column.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("代付运费", "dftotal", true, true));
            columns.Add(column);

            Column columnPay = new Column();
            columnPay.Caption = "回款";
            columnPay.DataField = "return";
            columnPay.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("现金", "cashtotal", true, true));
            columnPay.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("银行", "banktotal", true, true));
            columnPay.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("合计", "total", true, true));
            columns.Add(columnPay);

            // The collection rate is evaluated in the grid as total/saletotal*100 and formatted
            // with the rate precision. For example, a collected total of 300 against a receivable
            // total of 1200 gives 25.
            columns.Add(CarpaClient.Common.HHColumn.ExpressionNumberColumn("回款率%", "returnrate", "total/saletotal*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));

            Column columnOccured = new Column();
            columnOccured.Caption = "本期发生";
            columnOccured.DataField = "this";
            columnOccured.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("应收", "ar_total", true, true));
            columnOccured.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("应付", "ap_total", true, true));
            columns.Add(columnOccured);

            Column columnCurred = new Column();
            columnCurred.Caption = "当前余额";
            columnCurred.DataField = "now";
            columnCurred.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("应收", "arbalance", true, true));
            columnCurred.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("应付", "apbalance", true, true));
            columns.Add(columnCurred);

            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("预收余额", "yarbalance", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("预付余额", "yapbalance", true, true));

            return columns;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Opens the condition dialog in date mode with the department as its only label unit.
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Date;
            mode.Lable.Add(InputUnit.部门);
            action.PageParams["mode"] = mode;
            // On OK, the dialog result is merged into PageParams before the reload, so the
            // refreshed page queries with the new conditions. The header labels are then updated
            // from the same result.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = action.result;
                result.CopyTo(PageParams);

                // Saves the selected row and current page before refreshing, so the callback can
                // reselect the same row index once the data is back.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int currPage = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, currPage, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                //表头
                MainAction.UpdateLable(result);
            };


            // The Ok handler is attached before ExecuteModal so that it is in place while the
            // dialog runs.
            action.ExecuteModal();
        }


        /// <summary>
        /// 明细列表
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal void DoShowList(object sender, EventArgs e)
        {
            // Returns early unless AppUtilsClient.CheckGridRow accepts the grid's current row.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
                return;

            IHashObject data = MainForm.Grid.SelectedRowData;
            GetListStyleAction action = new GetListStyleAction();

            // The style dialog shows the selected department's full name, looked up from the
            // base-info cache by the row's dtypeid.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", data.GetValue<string>("dtypeid"), "dfullname");

            action.Form.Ok += (sender1, e1) =>
            {
                // Index 0 lists all departments. Index 1 lists under the selected department, and
                // for a row whose sonnum is 0 or less, the dialog is closed and CheckError is
                // called with a true condition and a message.
                int index = action.Form.ListStyle.SelectedIndex;

                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类部门进行列表!");
                }

                //打开部门回款统计列表页面
                GetDType page = new GetDType();
                // The new page starts from a copy of this page's parameters, such as the date
                // range. It then overrides only the mode and department keys.
                this.PageParams.CopyTo(page.PageParams);
                page.PageParams["cmode"] = "D";
                page.PageParams["treeOrList"] = TreeOrList.List;
                // Index 0 sets typeid and dtypeid to "00000" and the name to "全部部门". Any other
                // index uses the selected row's dtypeid and its cached full name.
                page.PageParams["typeid"] = index == 0 ? "00000" : data.GetValue<string>("dtypeid");
                page.PageParams["dtypeid"] = index == 0 ? "00000" : data.GetValue<string>("dtypeid");
                page.PageParams["dfullname"] = index == 0 ? "全部部门" : AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", data.GetValue<string>("dtypeid"), "dfullname");
                // Opens the list page as its own MDI page. This page stays as it is.
                page.ExecuteMDI();
            };


            action.ExecuteModal();
        }

        /// <summary>
        /// 明细账本
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal void DoDetail(object sender, EventArgs e)
        {
            // Uses the same row check as DoShowList, so a double-click that reaches this method is
            // checked again.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
                return;

            IHashObject data = MainForm.Grid.SelectedRowData;

            //明细账本权限
            if (!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.Query, 1))
                return;

            //传递到明细账本AC参数
            IHashObject param = new HashObject();
            // Builds the ledger's parameter set. The mode and type mode select department ledgers,
            // dtypeid comes from the row, and the dates come from this page. Period and operator
            // come from the session, and the remaining type ids are fixed values.
            param["mode"] = "D";
            param["typeMode"] = TypeMode.按部门;
            param["atypeid"] = "nolb3";
            param["vchtype"] = 0;
            param["ptypeid"] = "00000";
            param["etypeid"] = "00000";
            param["ktypeid"] = "00000";
            param["sltypeid"] = "";
            param["dtypeid"] = data.GetValue<string>("dtypeid");
            param["ztypeid"] = "00000";
            param["ktypeid2"] = "00000";
            // The date range is read as strings from PageParams, so the ledger uses whatever the
            // condition dialog last merged in, or the values the page opened with.
            param["begindate"] = PageParams.GetValue<string>("begindate");
            param["enddate"] = PageParams.GetValue<string>("enddate");
            param["period"] = SysData.Period;
            param["operator"] = UserInfo.UserID;
            param["btypeid"] = "00000";
            // The ledger gets a label list holding only the department unit, matching the date
            // mode set below.
            List<InputUnit> Lable = new List<InputUnit>(); 
            Lable.Add(InputUnit.部门);
            param["lable"] = Lable;
            param["datemode"] = InputDataMode.Date;
            
            // The ledger page receives a copy of param before it opens.
            TfrmBookBasedetail bookbasedetail = new TfrmBookBasedetail();
            param.CopyTo(bookbasedetail.PageParams);
            bookbasedetail.ExecuteMDI();
        }


      
        /// <summary>
        /// 绑定前事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs before every bind, so board visibility is set to match the mode each time data
            // is bound.
            IsShowTree();
        }

        /// <summary>
        /// 表格加载后设置菜单，列表模式允许分布
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // The report menu is set once the grid has loaded. Distributing is switched on only in
            // list mode.
            ReportCommon.SetFBBGridMenuFFH(MainForm.Grid);
            if (IsList)
                MainForm.Grid.AllowDistributing = true;
        }

        

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // The null check covers a double-click when no row is selected.
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (data == null)
                return;
            // Only rows with sonnum 0 open the ledger. Parent rows do nothing here.
            if (data.GetValue<int>("sonnum") == 0)
                DoDetail(sender, e);
        }



        public override void IsShowTree()
        {
            // Shows the board in tree mode and hides it in list mode.
            ReportCommon.IsShowBoard(MainForm, !IsList);
        }

        protected override void InitPage()
        {
            // The window title and the in-page title both come from the mode.
            Form.Title = IsList ? "部门回款统计列表" : "部门回款统计";

            MainForm.PageTitle.Text = Form.Title;

            // Only tree mode gets the buttons and tree wiring. A list page therefore cannot open
            // another list or a ledger from its buttons, though double-click still works.
            if (!IsList)
            {
                //查询条件
                GraspButton ConditionQuery = new GraspButton();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(ConditionQuery);
                MainForm.BottomLeft.Items.Add(ConditionQuery);
                //列表
                GraspButton ShowList = new GraspButton();
                ShowList.Text = "列表";
                ShowList.Name = "ShowList";
                ShowList.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(ShowList);
                MainForm.BottomLeft.Items.Add(ShowList);

                //明细
                GraspButton Detail = new GraspButton();
                Detail.Text = "明细账本";
                Detail.Name = "Detail";
                Detail.Click += new EventHandler(DoDetail);
                MainForm.Controls.Add(Detail);
                MainForm.BottomLeft.Items.Add(Detail);


                // Links the base-info tree to department ids. The grid reads its parent id from
                // the typeid parameter, the same key DoShowList sets for list pages.
                MainForm.BaseInfoTreeView.TypeName = "dtypeid";
                MainForm.Grid.ParentIdParam = "typeid";
                MainForm.Grid.TypeIdField = "dtypeid";
                ReportCommon.ForBack(MainForm, false);
            }
            // These handlers are attached in both modes, after the mode-specific setup.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;

            MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
        }

    }
}
