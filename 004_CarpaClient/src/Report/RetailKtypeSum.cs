/*
 * Shows a tree-style retail report grouped by ktypeid, with columns for quantities, amounts,
 * customer count and three ratios calculated from them. InitPage sets the title and adds a
 * query-conditions button. It also sets up go-back and parent/child navigation on ktypeid and
 * hooks a handler that runs before each data bind. Clicking the button opens a modal dialog for a
 * time range, ktype and menu. On OK, the chosen conditions are merged into PageParams together
 * with the current user. The current grid page is then refreshed, the previously selected row is
 * reselected and the condition label is updated.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using GraspControls;

namespace CarpaClient.Report
{
    public class RetailKtypeSum : ReportPage<RetailKtypeSumServiceProxy>
    {
        public override int Limit()
        {
            int limit = 0x1f2;
            return limit;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Tree mode is switched on here while the columns are built; InitPage later sets
            // ktypeid as both the parent-id parameter and the type-id field.
            MainAction.isTree = true;
            MainForm.Grid.ConfigID = 876;
            IList<Column> columnList = new List<Column>();
            columnList.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));


            columnList.Add(HHColumn.QtyColumn("零售数量", "RetailQty", true, true));
            // Unlike its neighbours, this column receives SysData.TraDevVersion == 1 as its third
            // argument, so the side-unit quantity column depends on that setting.
            columnList.Add(HHColumn.QtyColumn("副单位数量", "RetailSideQty", SysData.TraDevVersion == 1, true));
            columnList.Add(HHColumn.TotalColumn("零售金额", "RetailTotal", true, true));
            columnList.Add(HHColumn.QtyColumn("来客数", "CustCount", true, true));
            // Derived columns evaluate an expression over other fields, e.g. RetailQty 30 and
            // CustCount 10 give ldRatio 3. The ratio is right-aligned, while the two price columns
            // below are left-aligned.
            columnList.Add(HHColumn.ExpressionNumberColumn("连带率", "ldRatio", "RetailQty/CustCount", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
            columnList.Add(HHColumn.ExpressionNumberColumn("平均客单价", "percustprice", "RetailTotal/CustCount", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            // Average retail price is RetailTotal/RetailQty, e.g. total 600 over qty 30 gives 20.
            columnList.Add(HHColumn.ExpressionNumberColumn("平均零售价", "avgretailprice", "RetailTotal/RetailQty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));

            return columnList;
        }
        /// 查询条件
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // The dialog reads its layout from the InputMode placed in its PageParams under
            // "mode": a start/end time range, ktype and menu input units, and labels for ptype,
            // ktype and menu.
            InputBasePageAction act = new InputBasePageAction();
            act.Form.Ptype.ModeName = "palltypemode";
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.STime_ETime;
            mode.Units.Add(InputUnit.Ktype);
            mode.Units.Add(InputUnit.Menu);
            mode.Lable.Add(InputUnit.Ptype);
            mode.Lable.Add(InputUnit.Ktype);
            mode.Lable.Add(InputUnit.Menu);

            act.PageParams["mode"] = mode;

            // The OK handler is attached before ExecuteModal so it is already in place when the
            // dialog is confirmed.
            act.Form.Ok += (sender1, e1) =>
            {
                //获取该用户最后一次选择的查询条件
                IHashObject result = act.result;

                // Keys from the dialog result are written into this page's PageParams, which are
                // then passed to RefreshPage.
                result.CopyTo(PageParams);    //查询条件赋根节点值

                // Set after the copy, so the current user id replaces any "operator" value that
                // came from the result.
                PageParams["operator"] = UserInfo.UserID;


                // The selected row and page index are captured before the refresh so the same page
                // reloads and the row is reselected in the completion callback.
                int oldIndex = MainForm.Grid.SelectedRowIndex;

                int pegeindex = MainForm.Grid.Pager.PageIndex;

                MainForm.Grid.Pager.RefreshPage(PageParams, pegeindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex);
                });

                MainAction.UpdateLable(result);

            };

            act.ExecuteModal();
        }
        /// 初始化界面
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            ReportCommon.IsShowBoard(MainForm, false);
        }

        protected override void InitPage()
        {
            Form.Title = "仓库零售分析";
            MainForm.PageTitle.Text = Form.Title;

            GraspButton conditionQuery = new GraspButton();
            conditionQuery.Text = "查询条件";
            conditionQuery.Name = "ConditionQuery";
            // The same button instance is registered with both MainForm.Controls and the
            // bottom-left item list.
            conditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(conditionQuery);

            (MainForm.BottomLeft.Items).Add(conditionQuery);


            ReportCommon.GetGoBack(MainForm, "ktypeid");


            MainForm.Grid.ParentIdParam = "ktypeid";
            MainForm.Grid.TypeIdField = "ktypeid";

            MainForm.Grid.BeforeDataBind += DoBeforeBind;
        }
    }
}
