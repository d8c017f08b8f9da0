/*
 * Builds a product stock in/out report page that runs in one of two modes set by the "flag" page
 * parameter: 1 gives a flat list, any other value a tree with condition and list buttons. InitPage
 * sets the title, buttons and grid id fields, and hooks DoBeforeBind so the auxiliary-quantity
 * cells are filled before every bind. AppendGridColumns defines three grouped pairs (in, out,
 * closing stock), each a quantity column with an auxiliary-quantity text column. DoConditionQuery
 * copies dialog results into PageParams and reloads the current page. DoShowList opens a new
 * list-mode instance of this page for the chosen scope.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClient;
using GraspControls;
using CarpaClientScheme.Input;
using CarpaClientScheme;
using CarpaClientScheme.Report;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 商品实物账流水统计
    /// </summary>
    public class PhysicalStockInOut : ReportPage<PhysicalStockInOutServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public override int Limit()
        {
            return 809;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Rep;
        }
        public override string HelpFileName()
        {
            return "实物库存出入库统计";
        }
        /// <summary>
        /// Row field holding the product id. It is the grid's parent and type id field, and the key
        /// read from selected rows, so it must match the id column in the row data.
        /// </summary>
        private string typeid = "ptypeid";
        protected override IList<Column> AppendGridColumns()
        {
            // Mode is decided here as well as in InitPage. MainAction.isTree and the grid ConfigID
            // both follow it, so list and tree pages keep separate grid configurations.
            bool isList = PageParams.GetValue<int>("flag") == 1 ? true : false;
            MainAction.isTree = isList ? false : true;
            IList<Column> columns = new List<Column>();
            (MainForm.Grid as DataGrid).ConfigID = isList ? 1190 : 1189;
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
            Column IN = new Column()
            {
                Caption = "入库",
                ColumnName = "in"
            };
            // Each auxiliary text column is filled from its paired quantity column in
            // DoBeforeBind, so the names here ("instock"/"inunitqty", "outstock"/"outunitqty",
            // "sqty"/"sunitqty") must match the names used there.
            Column INStock = HHColumn.QtyColumn("数量", "instock", true, true);
            Column INUnitQty = HHColumn.TextColumn("辅助数量", "inunitqty", true, true);
            IN.Children.Add(INStock);
            IN.Children.Add(INUnitQty);
            columns.Add(IN);
            Column OUT = new Column()
            {
                Caption = "出库",
                ColumnName = "out"
            };
            Column OutStock = HHColumn.QtyColumn("数量", "outstock", true, true);
            Column OutUnitQty = HHColumn.TextColumn("辅助数量", "outunitqty", true, true);
            OUT.Children.Add(OutStock);
            OUT.Children.Add(OutUnitQty);
            columns.Add(OUT);
            Column SQTY = new Column()
            {
                Caption = "期末库存",
                ColumnName = "s"
            };
            Column SStock = HHColumn.QtyColumn("数量", "sqty", true, true);
            Column SUnitQty = HHColumn.TextColumn("辅助数量", "sunitqty", true, true);
            SQTY.Children.Add(SStock);
            SQTY.Children.Add(SUnitQty);
            columns.Add(SQTY);
            return columns;
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            this.IsShowTree();
            // All three pairs are built with the same arguments, so in, out and closing stock show
            // auxiliary quantities the same way.
            ReportCommon.NewAddUnitQtyColumn(sender, "inunitqty", "instock", -1, 0);
            ReportCommon.NewAddUnitQtyColumn(sender, "outunitqty", "outstock", -1, 0);
            ReportCommon.NewAddUnitQtyColumn(sender, "sunitqty", "sqty", -1, 0);
        }
        /// <summary>
        /// 条件查询
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            // A single-record condition dialog offering the all, stock and department units, with
            // labels for time as well.
            mode.DataMode = InputDataMode.Single;
            mode.Units.Add(InputUnit.All);
            mode.Units.Add(InputUnit.Stock);
            mode.Units.Add(InputUnit.Dept);
            mode.Lable.Add(InputUnit.Time);
            mode.Lable.Add(InputUnit.All);
            mode.Lable.Add(InputUnit.Stock);
            mode.Lable.Add(InputUnit.Dept);
            mode.ModeName["Ptype"] = "pnoserver";
            action.PageParams["mode"] = mode;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Copying the result into PageParams makes the refresh below query with the new
                // conditions. The row and page indexes are captured before the refresh, so the
                // same page is reloaded and the callback reselects the old row once data arrives.
                IHashObject result = action.result;
                result.CopyTo(this.PageParams);
                ReportCommon.RefreshTree(MainForm, true, "", "");
                int rowindex = (MainForm.Grid as DataGrid).SelectedRowIndex;
                int pageindex = (MainForm.Grid as DataGrid).Pager.PageIndex;
                (MainForm.Grid as DataGrid).Pager.RefreshPage(this.PageParams, pageindex,
                    delegate()
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    }
                );
                MainAction.UpdateLable(result);
            });
            // The Ok handler is attached before the dialog opens, so it is in place when the user
            // confirms.
            action.ExecuteModal();
        }

        /// <summary>
        /// 装载
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 列表
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            AppUtilsClient.CheckGridRow(MainForm.Grid, -1);
            // The row data is read before the selection check but is used only after it passes. An
            // index of -1 means no row is selected.
            IHashObject data = (MainForm.Grid as DataGrid).SelectedRowData;
            if ((MainForm.Grid as DataGrid).SelectedRowIndex == -1)
            {//一行都没选中就直接退出
                return;
            }
            GetListStyleAction action = new GetListStyleAction();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data[typeid].ToString(), "pfullname");
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    string sonName = "商品";
                    // Style 0 lists the whole search scope; style 1 lists the selected row's
                    // children. Style 1 on a row whose sonnum is zero or less closes the dialog
                    // and reports an error.
                    int flag = action.Form.ListStyle.SelectedIndex;
                    if (data.GetValue<int>("sonnum") <= 0 && flag == 1)
                    {
                        action.Form.Close();
                        UIUtils.CheckError(true, string.Format("只能对一类{0}进行列表!", sonName));
                    }
                    PhysicalStockInOut pr = new PhysicalStockInOut();
                    // The current conditions are copied first, then flag is overwritten with 1 so
                    // the new page opens in list mode.
                    this.PageParams.CopyTo(pr.PageParams);
                    pr.PageParams["flag"] = 1;
                    // For example, with style 0 and an empty "serachid", ptypeid becomes empty and
                    // the title falls back to the all-products caption. With style 1, both the id
                    // and the name come from the selected row.
                    pr.PageParams["ptypeid"] = flag == 0 ? this.PageParams.GetValue<string>("serachid") : data["ptypeid"].ToString();
                    if (flag == 0)
                    {
                        pr.PageParams["pfullname"] = this.PageParams.GetValue<string>("serachid") == string.Empty ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams.GetValue<string>("serachid"), "pfullname");
                    }
                    else
                    {
                        pr.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                    }
                    pr.ExecuteMDI();
                });
            action.ExecuteModal();
        }

        public override void IsShowTree()
        {
            // Tree visibility is decided by the id field held in typeid.
            ReportCommon.IsTreeHide(MainForm, typeid);
        }
        protected override void InitPage()
        {
            bool isList = PageParams.GetValue<int>("flag") == 1 ? true : false;
            string text = "";
            text = isList ? "实物库存出入库统计列表" : "实物库存出入库统计";

            MainForm.Title = text;
            MainForm.PageTitle.Text = text;
            // The buttons are added only in tree mode, so a list page opened by DoShowList cannot
            // open further lists or change its conditions.
            if (!isList)
            {
                GraspButton condition = new GraspButton();
                condition.Text = "查询条件";
                condition.Name = "ConditionQuery";
                condition.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(condition);
                MainForm.BottomLeft.Items.Add(condition);

                GraspButton showList = new GraspButton();
                showList.Text = "列表";
                showList.Name = "ShowList";
                showList.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(showList);
                MainForm.BottomLeft.Items.Add(showList);
            }
            // Both grid id settings use the same field, so tree navigation and the grid's parent
            // filter stay in step.
            MainForm.Grid.ParentIdParam = typeid;
            MainForm.Grid.TypeIdField = typeid;
            // Only the tree page binds the base-info tree to products and sets up its back
            // navigation.
            if (!isList)
            {
                MainForm.BaseInfoTreeView.TypeName = "ptype";
                ReportCommon.ForBack(MainForm, true, "", "");
            }
            // The bind handler fills the auxiliary columns on every bind, including refreshes from
            // DoConditionQuery.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Loaded += new EventHandler(DoLoaded);
        }
    }
}
