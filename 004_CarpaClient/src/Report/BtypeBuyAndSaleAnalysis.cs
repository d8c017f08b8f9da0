/*
 * Shows per-unit purchase figures (item count, quantity, amounts, tax, inbound price and amount,
 * freight, gift quantity and retail value, and a share percentage) in one of two modes chosen by
 * the treeOrList page parameter. In tree mode, InitPage adds a three-way quick filter, a
 * condition-query dialog and a list button, binds the grid to the btype tree by btypeid, and hooks
 * BeforeDataBind and Grid.Loaded. List mode is a second instance of this class, opened by
 * DoShowList with copied params and treeOrList set to List, and it gets none of these. Both modes
 * open BtypePtypeDetail for a row through DoShowDetail. InitPage ends by masking cost columns when
 * the viewer lacks the view right.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Service;
using CarpaClient.Tc;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaClient;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    public class BtypeBuyAndSaleAnalysis : ReportPage<BtypeBuyAndSaleAnalysisServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override string HelpFileName()
        {
            return "单位进货销售分析";
        }

        public override int Limit()
        {
            return 531;
        }

        #region IPage 成员

        protected override IList<Column> AppendGridColumns()
        {
            this.Initialize();
            MainForm.Grid.ConfigID = 1206;

            IList<Column> result = new List<Column>();

            result.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));

            result.Add(HHColumn.QtyColumn("进货品种数", "pcount", true, true));
            result.Add(HHColumn.QtyColumn("进货数量", "qty", true, true));
            result.Add(HHColumn.TotalColumn("进货金额", "discounttotal", true, true));
            result.Add(HHColumn.TotalColumn("税额", "taxtotal", true, true));
            result.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
            // Inbound unit price is an expression computed per row as InTotal/qty; for example,
            // 500 inbound on 20 units gives 25.
            result.Add(HHColumn.ExpressionNumberColumn("入库单价", "Inprice", "InTotal/qty", DitDefInfo.DitPrice, "price", true, false, true));
            result.Add(HHColumn.TotalColumn("入库金额", "InTotal", true, true));
            result.Add(HHColumn.TotalColumn("运费", "FeeTotal", true, true));

            result.Add(HHColumn.TotalColumn("赠品数量", "PresentQty", true, true));
            result.Add(HHColumn.TotalColumn("赠品零售额", "PresentSale", true, true));
            result.Add(HHColumn.CentRateColumn("进货比重(%)", "proportion", true, true));

            return result;
        }

        #endregion

        /// <summary>
        /// 快速查询重新加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFilter(object sender, EventArgs e)
        {
            // The stored SelectedIndex matches the item Values 0, 1 and 2 from InitPage, because
            // the items are added in that order.
            this.PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            // The row index is captured before the refresh rebinds the grid. The callback then
            // reselects that row and refocuses the filter box, so the user can keep switching
            // filters.
            int oldIndex = this.MainForm.Grid.SelectedRowIndex;
            // Reloads the current page index rather than returning to the first page.
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, this.MainForm.Grid.Pager.PageIndex, () =>
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, oldIndex);

                this.MainForm.FindControl<DropDownEdit>("Filter").Focus();

            });
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();

            InputMode mode;

            // The product selector mode comes from Clone of the ptype/palltypemode entry, and its
            // costmode parameter is then set to 3.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            action.Form.Ptype.Mode.Param["costmode"] = "3";

            // The dialog runs in query mode. Units lists the quantity inputs it offers and Lable
            // the quantity labels; BigQtyTotal appears only as a label.
            mode = new InputMode()
            {
                DataMode = InputDataMode.Qurey
            };
            mode.Units.Add(InputUnit.BaseAndBigBaseQty);
            mode.Units.Add(InputUnit.MiddleQty);
            mode.Units.Add(InputUnit.SmallQty);
            mode.Units.Add(InputUnit.AnotherQty);
            mode.Lable.Add(InputUnit.BigQtyTotal);
            mode.Lable.Add(InputUnit.BaseAndBigBaseQty);
            mode.Lable.Add(InputUnit.MiddleQty);
            mode.Lable.Add(InputUnit.SmallQty);
            mode.Lable.Add(InputUnit.AnotherQty);

            action.PageParams["mode"] = mode;

            action.Form.Ok += (sender1, e1) =>
                {
                    // On Ok the dialog's result is copied into this page's params and the current
                    // page is reloaded with the old row reselected. The tree and the condition
                    // label are then refreshed from the same result.
                    action.result.CopyTo(this.PageParams);
                    int oldIndex = this.MainForm.Grid.SelectedRowIndex;
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, this.MainForm.Grid.Pager.PageIndex, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, oldIndex);
                    });

                    ReportCommon.RefreshTree(this.MainForm);
                    this.MainAction.UpdateLable(action.result);
                };

            action.ExecuteModal();
        }

        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            GetListStyleAction action = new GetListStyleAction();

            IHashObject data = this.MainForm.Grid.SelectedRowData;

            action.PageParams["param"] = this.PageParams;
            action.PageParams["btypeid"] = data["btypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");

            action.Form.Ok += (sender1, e1) =>
            {
                // List style 0 lists under the serachid held in this page's params. List style 1
                // lists under the selected row's btypeid, and is only allowed when that row's
                // sonnum is above 0.
                int listStyle = action.Form.ListStyle.SelectedIndex;

                if (data.GetValue<int>("sonnum") <= 0 && listStyle == 1)
                {
                    // For a row with sonnum 0 or below in style 1, the style form is closed first
                    // and the error is then reported.
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类单位进行列表!");
                }

                BtypeBuyAndSaleAnalysis dialog = new BtypeBuyAndSaleAnalysis();

                // The new instance gets all current params, then is switched to list mode (isTree
                // false, cmode L, treeOrList List), so its InitPage takes the isList branch.
                this.PageParams.CopyTo(dialog.PageParams);
                dialog.MainAction.isTree = false;
                dialog.PageParams["cmode"] = "L";
                dialog.PageParams["treeOrList"] = TreeOrList.List;
                dialog.PageParams["btypeid"] = listStyle == 0 ? this.PageParams.GetValue<string>("serachid") : data["btypeid"].ToString();
                if (listStyle == 0)
                {
                    // An empty serachid gives the all-units caption instead of a cache lookup.
                    dialog.PageParams["bfullname"] = this.PageParams.GetValue<string>("serachid") == string.Empty ? "全部单位" : (object)AppUtilsClient.GetBaseInfoCacheKeyValue("btype", this.PageParams.GetValue<string>("serachid"), "bfullname");
                }
                else
                {
                    dialog.PageParams["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");
                }
                // The quick-filter choice travels as listfilter, since a list-mode page builds no
                // Filter box of its own.
                dialog.PageParams["listfilter"] = base.Form.FindControl<DropDownEdit>("Filter").SelectedIndex;
                dialog.ExecuteMDI();
            };

            action.ExecuteModal();
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            IHashObject data = this.MainForm.Grid.SelectedRowData;

            // Only rows whose sonnum is 0 (or missing, via the default) open the detail; rows with
            // a positive sonnum do nothing here.
            if (data.GetValue<int>("sonnum", 0) == 0)
            {
                this.DoShowDetail(sender, e);
            }
        }

        /// <summary>
        /// 清空数据前，判断是否原来显示树即并且还显示树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            this.IsShowTree();
        }

        /// <summary>
        /// 检查菜单是否有权限，如果没有权限隔绝金额
        /// </summary>
        private void CheckLimit()
        {
            // With the view right the grid is left alone. Otherwise the amount and price columns
            // listed below are masked, while the quantity and share columns stay visible.
            if (LimitUtils.Limit(403, OperatorLimit.View, 0))
            {
                return;
            }

            ReportCommon.ReplaceCostToMack(this.MainForm.Grid, new string[] { "discounttotal", "taxtotal", "tax_total", "Inprice", "InTotal", "FeeTotal"});
        }

        internal void DoShowBill(object sender, EventArgs e)
        {
            // Returns when no row is selected; DoShowDetail also returns on null row data.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            DoShowDetail(sender, e);
        }

        internal void DoShowDetail(object sender, EventArgs e)
        {
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }

            //检查菜单权限
            UIUtils.CheckError(!LimitUtils.Limit(531, OperatorLimit.View, 1));

            // The detail params are built in a separate HashObject, so emptying filter and setting
            // cmode to B and btypeid leave this page's PageParams unchanged. The permission check
            // above uses the same 531 that Limit() returns.
            IHashObject param = new HashObject();
            this.PageParams.CopyTo(param);
            param["filter"] = "";
            param["cmode"] = "B";
            param["btypeid"] = data.GetValue<string>("btypeid", "");
            // A missing btypeid becomes an empty string above, while the name lookup here falls
            // back to a separate default key.
            param["bfullname"] = ((object)AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data.GetValue<string>("btypeid", "00000"), "bfullname")).ToString();
            //参数里加一个当前操作员
            param["operator"] = UserInfo.UserID;
            // The current operator's id is added as operator before the params are copied into the
            // new BtypePtypeDetail page, which opens as an MDI window.
            BtypePtypeDetail dialog = new BtypePtypeDetail();
            param.CopyTo(dialog.PageParams);
            dialog.ExecuteMDI();
        }

        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(MainForm, "btypeid");
        }

        #region form Load
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // This handler is hooked to Grid.Loaded only in tree mode. There it turns off collapse
            // and grouping, which InitPage had turned on, along with distributing. In list mode
            // they stay on.
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
        }
        #endregion form Load

        protected override void InitPage()
        {
            bool isList = false;
            // If treeOrList is missing or holds anything other than List, the page runs in tree
            // mode; DoShowList is what sets List.
            if (this.PageParams.ContainsKey("treeOrList") && this.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List)
            {
                isList = true;
            }

            base.Form.Title = isList ? "单位进货销售分析列表" : "单位进货销售分析";
            this.MainAction.isTree = !isList;
            // The board is shown only in tree mode.
            ReportCommon.IsShowBoard(MainForm, !isList);
            MainForm.PageTitle.Text = base.Form.Title;
            MainForm.PrintReport.ReportName = base.Form.Title;
            MainForm.Grid.AllowCollapse = true;
            MainForm.Grid.AllowGrouping = true;

            if (!isList)
            {
                //快速查询
                DropDownEdit fbox = new DropDownEdit();
                fbox.Label = "过滤";
                fbox.Name = "Filter";
                fbox.SelectedIndex = 0;
                fbox.Change += new EventHandler(DoFilter);
                fbox.DropDownStyle = DropDownStyle.DropDownList;

                ListItem item = null;
                item = new ListItem();
                item.Text = "显示所有";
                item.Value = "0";
                fbox.Items.Add(item);
                item = new ListItem();
                item.Text = "显示大于0";
                item.Value = "1";
                fbox.Items.Add(item);
                item = new ListItem();
                item.Text = "显示等于0";
                item.Value = "2";
                fbox.Items.Add(item);
                this.MainForm.Controls.Add(fbox);
                this.MainForm.ThirdRight.Items.Add(fbox);

                //查询条件
                GraspButton conditionQuery = new GraspButton();
                conditionQuery.Text = "查询条件";
                conditionQuery.Name = "ConditionQuery";
                conditionQuery.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(conditionQuery);
                this.MainForm.BottomLeft.Items.Add(conditionQuery);
            }

            //单位商品明细
            GraspButton showDetail = new GraspButton();
            showDetail.Text = "单位商品明细";
            showDetail.Name = "ShowDetail";
            showDetail.Click += new EventHandler(DoShowDetail);
            MainForm.Controls.Add(showDetail);
            MainForm.BottomLeft.Items.Add(showDetail);

            if (!isList)
            {
                //查看列表
                GraspButton showList = new GraspButton();
                showList.Text = "列表";
                showList.Name = "ShowList";
                showList.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(showList);
                MainForm.BottomLeft.Items.Add(showList);

                // The side tree lists btypes, and the grid uses btypeid both as the parent
                // parameter for tree navigation and as the row's type id.
                base.MainForm.BaseInfoTreeView.TypeName = "btype";
                MainForm.Grid.ParentIdParam = "btypeid";
                MainForm.Grid.TypeIdField = "btypeid";

                ReportCommon.ForBack(MainForm, true);

                MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforDataBind);
                base.MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);

            }

            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);

            // Masking runs last, after all columns, buttons and handlers are in place.
            this.CheckLimit();
        }
    }
}
