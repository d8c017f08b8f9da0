/*
 * Shows the distribution-goods query in one of two modes, chosen by the "treeOrList" page
 * parameter: a product-category tree (the default) or a flat list. In tree mode, InitPage adds the
 * condition and list buttons, and the grid drills down through the "sztypeid" parent parameter,
 * which is derived from ptypeid. The condition dialog copies its result into PageParams and then
 * reloads the page, the tree and the labels. The list button opens a new RationQuery in list mode
 * in an MDI window. The detail button, or a double-click on a leaf row, opens RationDetail with a
 * copy of this page's parameters plus detail flags. Before each bind, cost columns may be masked,
 * and the unit-quantity column is filled in.
 */
using SelneFen.Report;
namespace CarpaClient.Report
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Tc;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using GraspControls;
    using GraspControls.Tc;
    using System.Collections.Generic;
    using CarpaServer.Common.Proxy;

    public class RationQuery : ReportPage<RationQueryServiceProxy>
    {
        public override string HelpFileName()
        {
            return "配送商品查询";
        }

        public bool IsList
        {
            get
            {
                // Falls back to Tree when "treeOrList" is absent, so a page opened without the
                // parameter behaves as the tree view.
                return PageParams.GetValue<TreeOrList>("treeOrList",TreeOrList.Tree) == TreeOrList.List;
            }
        }

        public override int Limit()
        {
            // The same fixed id is returned on every call, whichever mode the page is in.
            int funid = 488;//配送商品查询

            return funid;
        }

        /// <summary>
        /// 添加列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            string ptypeid = PageParams.GetValue<string>("ptypeid");
            // sztypeid is ptypeid without its last five characters. For example, "0000100002"
            // gives "00001", the level holding that product. Empty and "00000" ids are skipped, so
            // sztypeid keeps its earlier value.
            if (ptypeid != "" && ptypeid != "00000")
            {
                PageParams["sztypeid"] = ptypeid.Substring(0, ptypeid.Length - 5);
            }

            MainAction.isTree = !IsList;
            // The list and tree views use different grid configurations: 844 for the list and 841
            // for the tree.
            MainForm.Grid.ConfigID = IsList ? 844 : 841;

            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TextColumn("辅助配送数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.QtyColumn("要货数量", "qty", true, true));
            columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
            columns.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));
            columns.Add(HHColumn.QtyColumn("验收入库数量", "acceptinqty", true, true));
            // In-transit quantity is computed in the grid as rationqty - acceptqty. For example,
            // 10 distributed and 7 accepted shows 3.
            columns.Add(HHColumn.ExpressionNumberColumn("配送在途", "wayqty", "rationqty - acceptqty", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left));

            columns.Add(HHColumn.TotalColumn("配送金额", "total", true, true));
            // Average distribution price is total/rationqty. For example, a total of 50 over 10
            // units shows 5.
            columns.Add(HHColumn.ExpressionNumberColumn("配送均价", "averagetotal", "total/rationqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            columns.Add(HHColumn.ExpressionNumberColumn("成本均价", "costprice", "costtotal/rationqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
            // Distribution difference is discounttotal - costtotal. This column is also masked by
            // CheckLimit together with the cost columns.
            columns.Add(HHColumn.ExpressionNumberColumn("配送差额", "balancetotal", "discounttotal - costtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));


            // sideqty is visible only when SysData.TraDevVersion is 1.
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false, true));
            return columns;
        }

        /// <summary>
        /// refresh权三级分页
        /// </summary>
        public void LoadBrGridData()
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;

            // sztypeid is derived again here because the condition dialog may have just changed
            // ptypeid.
            string ptypeid = PageParams.GetValue<string>("ptypeid");
            if (ptypeid != "" && ptypeid != "00000")
            {
                PageParams["sztypeid"] = ptypeid.Substring(0, ptypeid.Length - 5);
            }

            // The reload stays on the current page index, and the callback reselects the row that
            // was selected before.
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, delegate
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });


        }

        /// <summary>
        /// 条件查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            action.Form.Ktype.Label = "配送仓库";
            action.Form.Ktype2.Label = "要货仓库";
            // The product selector's mode is looked up from its type and mode names before
            // CreatePayer is appended to its units.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.CreatePayer);//添加付款方
            var inputMode = new InputMode();//默认模式 （默认模式添加字段只需此处添加即可）
            // Units and Lable are filled separately. Ktype2 is added only to Lable, while the date
            // and category units go into both.
            inputMode.DataMode = InputDataMode.Option;
            inputMode.Units.Add(InputUnit.BeginDate);
            inputMode.Units.Add(InputUnit.EndDate);
            inputMode.Units.Add(InputUnit.Category);
            inputMode.Lable.Add(InputUnit.Ktype2);
            inputMode.Lable.Add(InputUnit.BeginDate);
            inputMode.Lable.Add(InputUnit.EndDate);
            inputMode.Lable.Add(InputUnit.Category);
            action.PageParams["mode"] = inputMode;//单据类型
            action.Form.Ok += (sender1, e1) =>
            {
                /******将对话框的值赋予主页面******/
                IHashObject pageParams = action.result;
                // The dialog's result is copied first, because the grid reload, the tree refresh
                // and the label update all read PageParams.
                pageParams.CopyTo(PageParams);
                LoadBrGridData();
                ReportCommon.RefreshTree(MainForm, true, "", "");
                MainAction.UpdateLable(PageParams);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 列表事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoShowList(object sender, EventArgs e)
        {
            // Nothing happens unless the grid has a usable selected row.
            if (!MainForm.Grid.CheckGridRow(-1, 0))
                return;
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            /********设置对话框上下级*********/
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");

            action.Form.Ok += (sender1, e1) =>
            {
                int index = action.Form.ListStyle.SelectedIndex;
                // Choosing index 1 is refused for a row whose sonnum is 0 or less: the dialog is
                // closed and UIUtils.CheckError is called with true.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }/**只能对一类商品进行列表**/

                RationQuery pageAction = new RationQuery();//配送商品查询
                // The new page starts from this page's parameters, and only the list-specific keys
                // below are overridden.
                PageParams.CopyTo(pageAction.PageParams);
                /***传参数***/
                pageAction.PageParams["treeOrList"] = TreeOrList.List;
                pageAction.PageParams["flag"] = 1;
                // Index 0 lists under this page's own ptypeid, and index 1 lists under the
                // selected row's ptypeid. The full name at the next line is looked up with the
                // same choice.
                pageAction.PageParams["ptypeid"] = index == 0 ? PageParams.GetValue<string>("ptypeid") : data["ptypeid"];
                pageAction.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", index == 0 ? PageParams.GetValue<string>("ptypeid") : data["ptypeid"].ToString(), "pfullname");
                pageAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 明细事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGetDetail(object sender, EventArgs e)
        {
            if (!MainForm.Grid.CheckGridRow(-1, 0))
                return;
            // The detail page opens only when LimitUtils.Limit(489, Query, 1) returns true.
            if (!LimitUtils.Limit(489, OperatorLimit.Query, 1))//有查看配送明细账本权限
                return;
            var data = MainForm.Grid.SelectedRowData;
            // The detail parameters start from a clone of PageParams, and the keys set below are
            // then added to it.
            IHashObject param = PageParams.Clone();
            param["ptypeid"] = MainForm.Grid.SelectedRowData.GetValue<string>("ptypeid");
            param["pfullname"] = MainForm.Grid.SelectedRowData.GetValue<string>("ptypeid_pfullname");
            param["szptypeid"] = "00000";//带出无约束条件明细账
            param["mode"] = "detail";//用于明细账的模糊查询的标志位
            param["flag"] = 0;//单据查询明细


            // RationDetail receives Ktype2 and BeginDate under the "lable" key.
            List<InputUnit> oldLable = new List<InputUnit>();
            oldLable.Add(InputUnit.Ktype2);
            oldLable.Add(InputUnit.BeginDate);
            param["lable"] = oldLable;

            RationDetail page = new RationDetail();
            param.CopyTo(page.PageParams);
            page.ExecuteMDI();
        }

        /// <summary>
        /// 在grid绑定数据之前的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CheckLimit();
            // Runs after masking and before the unit-quantity column is filled, all of this before
            // the grid binds its data.
            IsShowTree();
            // The "unitqty" column is filled based on "rationqty".
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "rationqty");
        }

        /// <summary>
        /// 无价格查询下控制转成***
        /// </summary>
        private void CheckLimit()
        {
            if (LimitUtils.Limit(403, OperatorLimit.Query, 0))
                return;
            // costprice, costtotal and balancetotal are all masked together, so cost information
            // is not shown through any one of them.
            ReportCommon.ReplaceToMack(MainForm.Grid, "costprice", "costtotal", "balancetotal");
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            if (IsList)
            {
                // Only the list view turns off AllowDistributing; the tree view keeps the grid's
                // default.
                MainForm.Grid.AllowDistributing = false;
            }
        }

        /// <summary>
        /// 左树处理列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (!MainForm.Grid.CheckGridRow(-1, 0))
                return;
            IHashObject data = MainForm.Grid.SelectedRowData;
            // Only rows with sonnum exactly 0 open the detail page; rows that have children do
            // nothing here.
            if (data.GetValue<int>("sonnum") == 0)
            {
               DoGetDetail(sender, e);
            }
        }

        public override void IsShowTree()
        {
            // Passes the grid's TypeIdField, which InitPage sets to "ptypeid" only in tree mode.
            ReportCommon.IsTreeHide(MainForm, MainForm.Grid.TypeIdField);
        }

        protected override void InitPage()
        {
            Form.Title = IsList ? "配送商品查询列表" : "配送商品查询";
            MainForm.PageTitle.Text = Form.Title;

            // The condition and list buttons exist only in the tree view, so a list page cannot
            // open another list or change its conditions.
            if (!IsList)
            {
                var conditionQuery = new GraspControls.GraspButton() { Text = "查询条件" };
                conditionQuery.Name = "ConditionQuery";
                conditionQuery.Click += DoConditionQuery;
                MainForm.Controls.Add(conditionQuery);
                MainForm.BottomLeft.Items.Add(conditionQuery);

                var showListBtn = new GraspControls.GraspButton() { Text = "列表" };
                showListBtn.Name = "ShowList";
                showListBtn.Click += DoShowList;
                MainForm.Controls.Add(showListBtn);
                MainForm.BottomLeft.Items.Add(showListBtn);
            }

            var detailBtn = new GraspControls.GraspButton() { Text = "明细账本" };
            detailBtn.Name = "GetDetail";
            detailBtn.Click += DoGetDetail;
            MainForm.Controls.Add(detailBtn);
            MainForm.BottomLeft.Items.Add(detailBtn);

            if (!IsList)
            {
                // Tree mode links the left tree to the grid: parent levels go through "sztypeid",
                // and rows are identified by "ptypeid".
                MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
                MainForm.Grid.ParentIdParam = "sztypeid";
                MainForm.Grid.TypeIdField = "ptypeid";
                ReportCommon.ForBack(MainForm, true, "", "");
            }

            // The existing "PtypeLable" is moved to the first position in ThirdLeft, followed by a
            // spacer, and "KtypeLable" is relabeled. Both labels are looked up by name from the
            // base page.
            var ktypeLable = MainForm.FindControl<TextLabel>("PtypeLable");
            MainForm.RemoveControl(ktypeLable);
            MainForm.ThirdLeft.Items.Remove(ktypeLable);
            MainForm.Controls.Add(ktypeLable);
            MainForm.ThirdLeft.Items.Insert(0, ktypeLable);
            MainForm.ThirdLeft.Items.Insert(1, Panel());
            MainForm.FindControl<TextLabel>("KtypeLable").Label = "配送仓库:";

            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }
        /// <summary>
        /// Creates a new 10-wide spacer on each call, because one control instance cannot be placed
        /// twice.
        /// </summary>
        private static HPanel Panel()
        {
            HPanel panel = new HPanel();
            panel.Width = 10;
            return panel;
        }
    }
}
