/*
 * Drives a settlement query report page that runs in one of two modes read from PageParams. A
 * "mode" of 1 selects the entrust variant, and a "flag" of 1 selects a flat list instead of the
 * tree view. InitPage builds the title, filter drop-down, checkbox and buttons, and wires the grid
 * events, while AppendGridColumns picks the columns for the mode. The filter, checkbox,
 * condition-query and tree handlers write into PageParams, reload the grid's current page with it,
 * then reselect the previous row index. The detail and list actions first show a modal input page,
 * then copy parameters into a new BookReComm page or a new list-mode instance of this page opened
 * as an MDI window.
 */
using System;
using System.Windows;
using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaClient;
using System.Collections.Generic;
using System.ComponentModel;
using CarpaServer.Common.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report
{
    /// <summary>
    /// 受托结算查询
    /// </summary>
    public class AdditionReCommJSPtype : ReportPage<AdditionReCommJSPtypeServiceProxy>
    {
        /// <summary>
        /// 是否是列表
        /// </summary>
        private bool IsList
        {
            // Any "flag" value other than 1, including a missing one (default 0), gives the tree
            // view.
            get { return PageParams.GetValue("flag", 0) == 1; }
        }
        /// <summary>
        /// 是否委托结算
        /// </summary>
        private bool IsEntrust
        {
            // A missing "mode" defaults to 0, which is the non-entrust variant.
            get { return PageParams.GetValue("mode", 0) == 1; }
        }
        /// <summary>
        /// 业务单据权限号
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // The returned number depends only on the mode, with a different limit number for each
            // variant.
            return IsEntrust ? 299 : 295;
        }
        /// <summary>
        /// /增加列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {

            // The main action's tree behaviour is set from the flag here, so the grid is flat in
            // list mode.
            MainAction.isTree = !IsList;
            IList<Column> cols = new List<Column>();
            // The product column keys on ptypeid, the same field InitPage sets as the grid's
            // TypeIdField and the detail and list actions read from the selected row.
            Column col2 = HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false);
            col2.Width = new DataGridLength(80);
            cols.Add(col2);
            cols.Add(HHColumn.QtyColumn("上期结余数量", "frontcount",true,true));
            cols.Add(HHColumn.TotalColumn("上期结余金额", "frontmoney", true, true));
            // Both branches bind the same data fields and differ only in captions; the average
            // price is an expression column computed as total amount divided by total quantity.
            if (!IsEntrust)
            {
                cols.Add(HHColumn.QtyColumn("收货数量", "发货总数量", true, true));
                cols.Add(HHColumn.ExpressionNumberColumn("收货均价", "收货均价", "发货总金额/发货总数量", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
                cols.Add(HHColumn.TotalColumn("收货总金额", "发货总金额", true, true));
            }
            else
            {
                cols.Add(HHColumn.QtyColumn("发货数量", "发货总数量", true, true));
                cols.Add(HHColumn.ExpressionNumberColumn("发货均价", "收货均价", "发货总金额/发货总数量", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
                cols.Add(HHColumn.TotalColumn("发货总金额", "发货总金额", true, true));
            }
            cols.Add(HHColumn.QtyColumn("退货数量", "退货数量", true, true));
            cols.Add(HHColumn.TotalColumn("退货金额", "退货金额", true, true));
            cols.Add(HHColumn.QtyColumn("结算数量", "结算数量", true, true));
            // The settlement average is computed the same way, e.g. a settlement amount of 1200
            // over a quantity of 40 shows 30.
            cols.Add(HHColumn.ExpressionNumberColumn("结算均价", "结算均价", "结算金额/结算数量", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            cols.Add(HHColumn.TotalColumn("结算总金额", "结算金额", true, true));
            cols.Add(HHColumn.QtyColumn("期末结余数量", "endcount", true, true));
            cols.Add(HHColumn.TotalColumn("期末结余金额", "endmoney", true, true));
            // Only the entrust variant gets the period-end cost column, which CheckLimit may pass
            // to ReplaceToMack.
            if (IsEntrust)                                                                     
            {
                cols.Add(HHColumn.TotalColumn("期末成本金额", "endcost", true, true));
            }
            return cols;
        }
        /// <summary>
        /// 加载二级表数据
        /// </summary>
        /// <param name="atypeid">类型id</param>
        public void LoadBrGridData(string atypeid)
        {
            // In tree mode the parent id is the id passed in; in list mode it is derived from the
            // page's ptypeid.
            if (!IsList)
                PageParams["parid"] = atypeid;
            else
            {
                string temstr = PageParams.GetValue<string>("ptypeid");
                // An empty or "00000" ptypeid means no product restriction, so parid becomes "%";
                // otherwise "00012" becomes "00012%".
                if (temstr == "" || temstr == "00000")
                {
                    PageParams["parid"] = "%";
                }
                else
                {
                    PageParams["parid"] = temstr + "%";
                }
            }

            // Row and page indexes are captured before the refresh so the callback can reselect
            // the same row position on the same page once the data returns.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
            {
                Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });

        }
        /// <summary>
        /// 条件变化是事件
        /// </summary>
        internal void DoBoxChange(object sender, EventArgs e)
        {
            // The checkbox state is stored as filter1 and stays in PageParams for later refreshes.
            bool boo = MainForm.FindControl<CheckBox>("Box").IsChecked;
            PageParams["filter1"] = boo;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
            {
                Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }
        /// <summary>
        /// 过滤变化事件
        /// </summary>
        void Edit_Change(object sender, EventArgs e)
        {
            // The selected index (0 all, 1 not fully settled, 2 fully settled, following the items
            // built in InitPage) is sent as filter2.
            int index = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            PageParams["filter2"] = index;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
            {
                Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // Focus is put back on the drop-down after the reload completes.
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // The modal input page asks for the period and a BType unit, and its result is merged
            // into PageParams only when OK is pressed.
            InputBasePageAction action = new InputBasePageAction();
            InputMode interfac = new InputMode();
            interfac.DataMode = InputDataMode.SingleInterface;
            interfac.Units.Add(InputUnit.BType);
            interfac.Lable.Add(InputUnit.Period);
            interfac.Lable.Add(InputUnit.BType);
            action.PageParams["mode"] = interfac;
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                IHashObject _edit = action.result;
                _edit.CopyTo(PageParams);
                // The tree is refreshed before the grid page reloads with the new conditions, and
                // the labels are then updated from the same result.
                ReportCommon.RefreshTree(MainForm, false, "", "");
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                MainAction.UpdateLable(_edit);
            });
            action.ExecuteModal();
        }
        /// <summary>
        /// 明细账本
        /// </summary>
        internal void DoDetail(object sender, EventArgs e)
        {
            // This needs a selected row and the show limit to pass; if either check fails, the
            // method returns without opening anything.
            if (!AppUtilsClient.CheckGridRow((XWGrid)MainForm.Grid, -1, 0)) return;
            if (!LimitUtils.Limit(314, OperatorLimit.Show, 1))
                return;
            InputBasePageAction action = new InputBasePageAction();
            InputMode interfac = new InputMode();
            interfac.DataMode = InputDataMode.SingleInterface;
            interfac.Lable.Add(InputUnit.Period);
            action.PageParams["mode"] = interfac;
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                IHashObject edit = MainForm.Grid.SelectedRowData;
                IHashObject c = action.result;
                // The book parameters are filled with fixed values that depend on the mode. Only
                // ptypeid comes from the selected row, and btypeid comes from this page's
                // conditions.
                c["flag"] = IsEntrust ? 5 : 1;
                c["mode"] = IsEntrust ? "V" : "Y";
                c["ktypeid"] = IsEntrust ? "9999900002" : "9999900003";
                c["atypeid"] = "";
                c["ptypeid"] = edit.GetValue<string>("ptypeid");
                c["btypeid"] = PageParams.GetValue<string>("btypeid");
                c["etypeid"] = "";
                c["dtypeid"] = "00000";
                c["ztypeid"] = "00000";
                c["period"] = "PERIOD";
                c["ktypeid2"] = "00000";
                c["vchtype"] = 0;
                c["operator"] = UserInfo.UserID;
                // The filled result is copied into a new BookReComm page opened as its own MDI
                // window.
                BookReComm page = new BookReComm();
                c.CopyTo(page.PageParams);
                page.ExecuteMDI();
            });
            action.ExecuteModal();
        }
        /// <summary>
        /// 列表
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow((XWGrid)MainForm.Grid, -1, 0)) return;

            IHashObject data = MainForm.Grid.SelectedRowData;
            GetListStyleAction action = new GetListStyleAction();
            // The product full name for the selected row is looked up from the base-info cache for
            // the list-style dialog.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                int tlist = action.Form.ListStyle.SelectedIndex;
                // Choosing style 1 on a row with a sonnum of 0 or less closes the dialog and
                // passes the "only one category" message to CheckError.
                if (data.GetValue<int>("sonnum") <= 0 && tlist == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                // The new instance inherits all current conditions but is forced into list mode
                // without the filter values. It gets ptypeid "00000" for style 0, or the selected
                // row's id for style 1.
                AdditionReCommJSPtype page = new AdditionReCommJSPtype();
                PageParams.CopyTo(page.PageParams);
                page.PageParams["flag"] = 1;
                page.PageParams.Remove("filter1");
                page.PageParams.Remove("filter2");
                page.PageParams["ptypeid"] = tlist == 0 ? "00000" : data.GetValue<string>("ptypeid");
                string tstr = page.PageParams.GetValue<string>("ptypeid");
                // This follows the same parid rule as LoadBrGridData, so style 0 yields "%".
                if (tstr == "" || tstr == "00000")
                {
                    page.PageParams["parid"] = "%";
                }
                else
                {
                    page.PageParams["parid"] = tstr + "%";
                }
                page.ExecuteMDI();
            });
            action.ExecuteModal();
        }
        /// <summary>
        /// 数据绑定之前
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // This runs on every BeforeDataBind of the grid, so limits and board visibility are
            // reapplied before each bind.
            CheckLimit();
            IsShowTree();
        }
        /// <summary>
        /// 检查权限
        /// </summary>
        void CheckLimit()
        {
            // Without limit 403, the amount and price fields for the current mode go to
            // ReplaceToMack; limit 846 is checked in addition, but only in entrust mode.
            if (!LimitUtils.Limit(403, OperatorLimit.Show, 0))
            {
                if (!IsEntrust)
                {
                    ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "发货总金额", "frontmoney", "收货均价", "退货金额", "结算均价", "endmoney", "结算金额" });
                }
                else
                {
                    ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "endcost" });
                }
            }
            if (!LimitUtils.Limit(846, OperatorLimit.Show, 0)&&IsEntrust)
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "收货均价", "发货总金额", "结算均价", "endmoney", "结算金额" });
            }
        }
        /// <summary>
        /// 加载之后
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            if (IsList)
            {
                // Distributing is enabled only in list mode; tree mode keeps the grid's default.
                MainForm.Grid.AllowDistributing = true;
            }
            ReportCommon.SetFBBGridMenuFFH(MainForm.Grid, IsList, false);
        }
        /// <summary>
        /// 双击行是
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow((XWGrid)MainForm.Grid, -1, 0)) return;
            IHashObject data = MainForm.Grid.SelectedRowData;
            // Only rows with a sonnum of 0 open the detail book on double-click; other rows do
            // nothing here.
            if (data.GetValue<int>("sonnum") == 0)
            {
                DoDetail(sender, e);
            }
        }
        /// <summary>
        /// 显示指示板
        /// </summary>
        public override void IsShowTree()
        {
            // The board is shown in tree mode and hidden in list mode.
            ReportCommon.IsShowBoard(MainForm, !IsList);

        }
        /// <summary>
        /// 初始化页面
        /// </summary>
        protected override void InitPage()
        {
            // The title depends on both the mode and the flag, and it is copied into the page
            // title below.
            if (!IsList)
            {
                Form.Title = IsEntrust ? "委托结算查询" : "受托结算查询";
            }
            else
            {
                Form.Title = IsEntrust ? "委托结算查询列表" : "受托结算查询列表";
            }

            MainForm.PageTitle.Text = Form.Title;
            //列表按钮
            DropDownEdit dowmedit = new DropDownEdit();
            // The item values 0, 1 and 2 line up with the SelectedIndex that Edit_Change sends as
            // filter2. The names "Filter" and "Box" must match the FindControl lookups in the
            // handlers.
            dowmedit.Label = "过滤";
            dowmedit.Name = "Filter";
            dowmedit.SelectedIndex = 0;
            dowmedit.DropDownStyle = Galbenia.Windows.Controls.DropDownStyle.DropDownList;
            dowmedit.Change += new EventHandler(Edit_Change);
            ListItem item = new ListItem();
            item.Text = "全部商品";
            item.Value = 0;
            dowmedit.Items.Add(item);
            item = new ListItem();
            item.Text = "未结算完商品";
            item.Value = 1;
            dowmedit.Items.Add(item);
            item = new ListItem();
            item.Text = "已结算完商品";
            item.Value = 2;
            dowmedit.Items.Add(item);
            MainForm.Controls.Add(dowmedit);
            MainForm.SecongRight.Items.Add(dowmedit);
            // The checkbox is registered in MainForm.Controls so DoBoxChange can find it by name.
            CheckBox Box = new CheckBox();
            Box.Text = "过滤掉没有收货商品";
            Box.Name = "Box";
            Box.Change += new EventHandler(DoBoxChange);
            MainForm.Controls.Add(Box);
            MainForm.ThirdRight.Items.Add(Box);
            //主表
            MainForm.Grid.ParentIdParam = "parid";
            // Together with the "parid" parent parameter, this tells the grid which keys
            // LoadBrGridData and the list action write.
            MainForm.Grid.TypeIdField = "ptypeid";
            // The condition query, list button, navigation and product tree are added only in tree
            // mode, so list pages get only the filter, checkbox and detail controls.
            if (!IsList)//不是列表
            {
                GraspButton ConditionQuery = new GraspButton();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(ConditionQuery);
                MainForm.BottomLeft.Items.Add(ConditionQuery);
                GraspButton ShowList = new GraspButton();
                ShowList.Text = "列表";
                ShowList.Name = "ShowList";
                ShowList.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(ShowList);
                MainForm.BottomLeft.Items.Add(ShowList);
                ReportCommon.ForBack(MainForm,false,"","");
                MainForm.BaseInfoTreeView.TypeName = "ptype";
                if (!IsEntrust)
                {
                    MainForm.BaseInfoTreeView.ShowFranchise = false;
                }

            }
            GraspButton Detail = new GraspButton();
            Detail.Text = "明细账本";
            Detail.Name = "Detail";
            Detail.Click += new EventHandler(DoDetail);
            MainForm.Controls.Add(Detail);
            MainForm.BottomLeft.Items.Add(Detail);
            // Detail is available in both modes, and the grid handlers attached here cover limit
            // masking, list-mode distributing and double-click drill-down.
            MainForm.Grid.BeforeDataBind+= new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded+= new RoutedEventHandler(DoLoaded);
            MainForm.Grid.RowDoubleClick+= new EventHandler(DoRowDoubleClick); 
        }
    }
}
