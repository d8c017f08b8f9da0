/*
 * Shows a brand ranking of purchase or sale figures. The page's typeMode parameter picks the side:
 * every mode except 销售品牌统计明细 counts as the purchase side. InitPage sets the title and the bottom
 * buttons, and AppendGridColumns picks the column set for that side. Before every grid bind,
 * DoBeforeDataBind masks the columns the operator may not browse and shows or hides the left tree.
 * On a tree-level page, the query dialog's result is merged into PageParams before the grid
 * refreshes, and the list button opens a new instance of this page in list mode. Row actions copy
 * the date range and voucher-type filters into new parameter sets for the ledger, product-ranking
 * and customer-ranking reports.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

using Galbenia.Windows.Controls;

using CarpaClientScheme.Report;
using CarpaClientScheme.Input;


using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Carpa.Collections;

using CarpaServer.Report.Proxy;

using REPORT = CarpaServer.Report;
using CarpaClient.Reportp;
using CarpaClientScheme;
using CarpaServer.Common.Proxy;
using GraspControls;

namespace CarpaClient.Report
{
    public partial class PPBuyAndSaleOrder : ReportPage<BuyAndSaleOrderServiceProxy>
    {
        //是否是进货方

        private bool isBuyMode
        {
            get
            {
                // Any typeMode other than the sale-detail mode, including every other sale mode,
                // yields true, so the purchase columns and permission points are used.
                if (PageParams.GetValue<TypeMode>("typeMode") != TypeMode.销售品牌统计明细)
                    return true;
                return false;
            }
        }

        public override string HelpFileName()
        {
            // Takes the first seven characters of the title set in InitPage. For example,
            // "品牌进货排行榜列表" becomes "品牌进货排行榜", so the list and tree pages share one help name. A
            // title shorter than seven characters would make Substring throw.
            return Form.Title.Substring(0, 7);
        }

        public override int Limit()
        {
            int limit = 523;
            return limit;
        }

        public override void Initialize()
        {
            base.Initialize();

            // A missing treeOrList parameter defaults to Tree here, so a page opened without it
            // behaves as the tree level.
            bool isList = PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List;

            // Only the sale-side list page gets its own print name. The other three combinations
            // keep whatever name the base class assigned.
            if (isList && !isBuyMode)
            {
                MainForm.PrintReport.ReportName = "品牌销售排行列表";
            }

            // The grid's tree behaviour is the inverse of list mode. A list page opened from
            // DoShowList therefore shows flat rows.
            this.MainAction.isTree = !isList;

            MainForm.Grid.ConfigID = 1178;
        }

        protected override IList<Column> AppendGridColumns()
        {
            Initialize();
            // The side prefix is built once and reused in the quantity header, giving "进货数量" or
            // "销售数量".
            string flag = isBuyMode ? "进货" : "销售";
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
            columns.Add(HHColumn.QtyColumn(flag + "数量", "qty", true, true));
            // The visibility flag for the total-pieces column is true only when
            // SysData.TraDevVersion is 2. The side-unit quantity column below uses 1 instead.
            columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
            columns.Add(HHColumn.QtyColumn("其中赠送量", "presentqty", true, true));
            columns.Add(HHColumn.TotalColumn("赠品零售额", "retailtotal", true, true));
            columns.Add(HHColumn.TotalColumn("折前金额", "total", true, true));
            // Derived column: discount = total - discounttotal. For example, total 100 and
            // discounttotal 90 give a discount of 10.
            columns.Add(HHColumn.ExpressionNumberColumn("折扣金额", "discount", "total-discounttotal",
               DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
            // Unit price after discount is discounttotal / qty. For example, 90 over a qty of 3
            // gives 30.
            columns.Add(HHColumn.ExpressionNumberColumn("折后单价", "discountPrice", "discounttotal/qty",
               DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            // The after-tax unit price divides the price-tax total by quantity, just as the
            // discounted price does.
            columns.Add(HHColumn.ExpressionNumberColumn("税后单价", "taxprice", "tax_total/qty", DitDefInfo.DitPrice,
                           "price", true, false, true, HorizontalAlignment.Left));
            // The tax column is kept in a variable only so its width can be fixed at 65 before it
            // is added.
            var taxColumn = HHColumn.TotalColumn("税额", "TaxTotal", true, true);
            taxColumn.Width = new DataGridLength(65);
            columns.Add(taxColumn);
            columns.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));

            // The purchase and sale branches both add columns keyed "proportion" and "feetotal"
            // under different headers. CheckLimit masks by these keys, so renaming one affects
            // masking in both modes.
            if (isBuyMode)
            {
                columns.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice,
                            "price", true, false, true, HorizontalAlignment.Left));
                columns.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
                columns.Add(HHColumn.CentRateColumn("进货比重(%)", "proportion", true, true));
                columns.Add(HHColumn.TotalColumn("运费", "feetotal", true, true));
                columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
            }
            else
            {
                columns.Add(HHColumn.ExpressionNumberColumn("成本单价", "costprice", "costtotal/qty", DitDefInfo.DitPrice,
                            "price", true, false, true, HorizontalAlignment.Left));
                columns.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                columns.Add(HHColumn.TotalColumn("销售运费", "feetotal", true, true));
                // Gross profit is discounttotal - costtotal - feetotal. For example, 90 - 60 - 5
                // gives 25. The next column uses this value: 25 / 90 * 100 ≈ 27.78 percent.
                columns.Add(HHColumn.ExpressionNumberColumn("毛利", "grossprofit", "discounttotal-costtotal-feetotal",
                      DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
                columns.Add(HHColumn.ExpressionNumberColumn("毛利率(%)", "grossprofitrate", "grossprofit/discounttotal*100",
                      DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
                columns.Add(HHColumn.CentRateColumn("销售比重(%)", "proportion", true, true));
                columns.Add(HHColumn.CentRateColumn("利润比重(%)", "profitsproportion", true, true));
			}

            return columns;
        }

        #region OnClick
        /// <summary>
        /// 单击查询按钮事件
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // 基础信息查询条件窗口
            var action = new InputBasePageAction();
            // Units lists the condition inputs the dialog offers. Lable, filled next, controls
            // which of them appear in the page header after the query.
            var mode = new InputMode();

            // 日期选择模式
            mode.DataMode = InputDataMode.时间;
            // 基础信息条件
            mode.Units.Add(InputUnit.单据号);
            mode.Units.Add(InputUnit.商品);
            mode.Units.Add(InputUnit.部门);
            mode.Units.Add(InputUnit.仓库);
            mode.Units.Add(InputUnit.业务员);

            // 决定了查询条件的显示
            mode.Lable.Add(InputUnit.时间);
            mode.Lable.Add(InputUnit.商品);
            mode.Lable.Add(InputUnit.部门);
            mode.Lable.Add(InputUnit.仓库);
            mode.Lable.Add(InputUnit.业务员);
            mode.Lable.Add(InputUnit.单据号);
            // 进货方还是销售方
            mode.BillMode = isBuyMode ? InputBillMode.进货 : InputBillMode.销售;

            action.PageParams["mode"] = mode;

            // The handler runs only on confirmation. Cancelling leaves PageParams and the grid
            // untouched.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = action.result;

                // The dialog result overwrites matching keys in PageParams, so every later
                // drill-down reads the new dates and filters.
                result.CopyTo(PageParams);

                //记录刷新前选中行的顺序
                int rowindex = MainForm.Grid.SelectedRowIndex;
                // The row and page are captured before the refresh because reloading resets them.
                // The callback then reselects the old row index on the same page.
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });

                //刷新表格记录的同时刷新上面的表头信息
                MainAction.UpdateLable(result);
            };
            //单击对话框响应这个
            action.ExecuteModal();
        }

        /// <summary>
        /// 单击明细账本
        /// </summary>
        internal void DoDetail(object sender, EventArgs e)
        {
            // The row data is read before the index check. It is only used once a row is known to
            // be selected.
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            // 没有选择行
            if (this.MainForm.Grid.SelectedRowIndex == -1)
                return;
            GetBuyMemoB(data);
        }

        /// <summary>
        /// 列表按钮单击事件，明细级+列表形式
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            // Stops early when CheckGridRow rejects the grid state, before any dialog is built.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
                return;

            var action = new GetListStyleAction();
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            // 没有选择行
            if (this.MainForm.Grid.SelectedRowIndex == -1)
                return;
            //将选中的记录的细类编号传到实体窗口
            action.PageParams["fullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("pptype", data["pptypeid"].ToString(), "ppfullname");

            action.Form.Ok += (sender1, e1) =>
            {
                var selectindex = action.Form.ListStyle.SelectedIndex;
                // List style 1 means "this brand" and needs a row with child brands (sonnum > 0).
                // A leaf row closes the dialog and reports an error instead.
                if (data.GetValue<int>("sonnum") <= 0 && selectindex == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类部门进行列表!");
                }

                //生成列表级表格：所选记录的编号	以及业务发生日期范围		
                var rpt = new PPBuyAndSaleOrder();
                // The new page inherits every current filter and date. Only the tree/list flag,
                // filter, brand id and brand name are overridden.
                this.PageParams.CopyTo(rpt.PageParams);
                rpt.PageParams["treeOrList"] = TreeOrList.List;
                rpt.PageParams["filter"] = 0;

                // Style 0 lists all brands, using the root id "00000" and the name "全部品牌". Any
                // other style uses the selected row's brand and its cached full name.
                rpt.PageParams["pptypeid"] = selectindex == 0 ? "00000" : data["pptypeid"];
                rpt.PageParams["ppfullname"] = selectindex == 0 ? "全部品牌" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("pptype", data["pptypeid"].ToString(), "ppfullname");


                // The new page runs InitPage with treeOrList set to List. It therefore shows no
                // query, list or ranking buttons, only the ledger button.
                rpt.ExecuteMDI();
            };

            action.ExecuteModal();
        }

        /// <summary>
        /// 双击事件为调用GetBuyMemoB
        /// </summary>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            // Unlike DoDetail, a double click only opens the ledger for leaf rows. Rows with
            // children are left to the grid's own tree expansion.
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            // 没有选择行
            if (this.MainForm.Grid.SelectedRowIndex == -1)
                return;
            // 有子类，则不响应
            if (this.MainForm.Grid.SelectedRowData.GetValue<int>("sonnum", 0) > 0)
                return;

            // GetBuyMemoB repeats the row check and also requires the browse permission before
            // opening the ledger.
            GetBuyMemoB(data);
        }

        /// <summary>
        /// 当角色没有对应权限时将表头替换为"*"
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // These run on every bind, in this order. Header gaps are applied first, then
            // permission masking, then tree visibility, so masking is reapplied each time the data
            // is reloaded.
            HidePrivilege();

            CheckLimit();
            IsShowTree();
        }

        /// <summary>
        /// Runs before CheckLimit in DoBeforeDataBind and only touches the "yhtotal" and
        /// "afteryhtotal" headers.
        /// </summary>
        private void HidePrivilege()
        {
            //当角色没有对应权限时将表头替换为"*"
            //这里替换"进货内部价"、"释放内部价"换为"内部价"和"释放内部价"
            ReportCommon.ReplaceToGap(this.MainForm, "yhtotal", "afteryhtotal");
        }

        //单击明细账本触发方法，传入类型(进货还是销售)和选中的品牌
        private void GetBuyMemoB(IHashObject data)
        {
            // Both entry points, DoDetail and DoGridDoubleClick, reach this method, so these
            // checks guard every way into the ledger.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
                return;

            if (!LimitUtils.Limit(314, OperatorLimit.浏览, 1))
                return;

            var action = new GetDlyMemo();
            var pageParams = new HashObject();
            // Voucher-type filters missing from PageParams default to -1 rather than being left
            // out, so the ledger always receives all eight keys.
            pageParams["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            pageParams["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            pageParams["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            pageParams["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            pageParams["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            pageParams["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            pageParams["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
            pageParams["eightVchType"] = PageParams.GetValue<int>("eightVchType", -1);

            // The product, unit, staff and stock filters come from the page's query conditions,
            // defaulting to "00000". The department, brand and sltypeid values come from the
            // clicked row.
            pageParams["vchtype"] = "0";
            pageParams["atypeid"] = "0000400001";
            pageParams["ptypeid"] = PageParams.GetValue<string>("ptypeid", "00000");
            pageParams["btypeid"] = PageParams.GetValue<string>("btypeid", "00000");
            pageParams["etypeid"] = PageParams.GetValue<string>("etypeid", "00000");
            pageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
            pageParams["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", "00000");
            pageParams["dtypeid"] = data.GetValue<string>("dtypeid", "00000");
            pageParams["pptypeid"] = data.GetValue<string>("pptypeid", "00000");
            pageParams["begindate"] = PageParams.GetValue<string>("begindate");
            pageParams["enddate"] = PageParams.GetValue<string>("enddate");
            pageParams["ztypeid"] = "00000";
            pageParams["ktypeid2"] = "00000";
            pageParams["sltypeid"] = data.GetValue<string>("sltypeid", "");

            // 如果是销售方法式
            if (!isBuyMode)
            {
                // The sale side overrides the account id set above and adds the mode and period
                // keys. The purchase side sends neither key.
                pageParams["mode"] = "s";
                pageParams["atypeid"] = "0000300001";
                pageParams["Period"] = "2";//将选中的明细账时间类型与总汇表相同
            }

            pageParams["operator"] = UserInfo.UserID;
            pageParams["typeMode"] = PageParams.GetValue<TypeMode>("typeMode");

            // The assembled set is copied into the ledger's own parameters first. The date mode
            // and label list are added afterwards, so they are not overwritten by the copy.
            pageParams.CopyTo(action.PageParams);

            action.PageParams["datemode"] = InputDataMode.时间;
            var lableList = new List<InputUnit>();
            lableList.Add(InputUnit.时间);
            action.PageParams["lable"] = lableList;

            action.ExecuteMDI();
        }

        /// <summary>
        /// Called from DoBeforeDataBind, so masking is recomputed on every bind instead of once at
        /// page load.
        /// </summary>
        private void CheckLimit()
        {
            //当角色没有对应权限时将表头替换为"*"
            if (!LimitUtils.Limit(403, OperatorLimit.浏览, 0))
            {
                //内部价限制
                if (isBuyMode)
                {
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, "inprice", "total", "intotal",
                        "buyprice", "price", "discount", "discountPrice", "discounttotal",
                        "taxprice", "tax_total", "taxtotal", "feetotal", "yhtotal", "afteryhtotal");
                }
                else
                {
                    // On the sale side only the cost and profit columns depend on the first
                    // permission. The second check below masks the price and amount columns
                    // separately.
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, "costprice", "costtotal",
                        "grossprofit", "grossprofitrate");
                }
            }

            // This check applies only to the sale side. A sale-side operator lacking both
            // permissions has the gross-profit columns masked by both calls.
            if (!isBuyMode && !LimitUtils.Limit(846, OperatorLimit.浏览, 0))
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, "retailtotal", "total", "price",
                       "discount", "discountPrice", "discounttotal", "taxprice", "tax_total",
                       "taxtotal", "afteryhtotal", "grossprofit", "grossprofitrate", "proportion", "profitsproportion");
            }
        }

        /// <summary>
        /// 判断是否显示树
        /// </summary>
        public override void IsShowTree()
        {
            // Here a missing treeOrList key counts as tree, which matches the default used in
            // Initialize.
            bool isList = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;
            ReportCommon.IsShowBoard(this.MainForm, !isList);
        }

        /// <summary>
        /// 查询品牌采购/销售统计汇总
        /// </summary> 
        internal void DoShowBuyOrSaleOrder(object sender, EventArgs e)
        {
            // Only the permission point differs between the two sides. Both sides require a valid
            // grid row and a selected row before building parameters.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
                return;
            //权限控制点：进货方为344；
            if (isBuyMode)
            {
                if (!LimitUtils.Limit(344, OperatorLimit.浏览, 1))
                    return;
            }
            //权限控制点：销售方为223；
            else
            {
                if (!LimitUtils.Limit(223, OperatorLimit.浏览, 1))
                    return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            //将选中的记录的细类编号传到实体窗口
            if (this.MainForm.Grid.SelectedRowIndex == -1)
                return;
            // Only the brand is carried over. Every other base-info filter is reset to "00000",
            // while dates and voucher types come from this page.
            string pptypeid = data.GetValue<string>("pptypeid");
            var pageParams = new HashObject();
            pageParams["btypeid"] = "00000";
            pageParams["etypeid"] = "00000";
            pageParams["ptypeid"] = "00000";
            pageParams["ktypeid"] = "00000";
            pageParams["rtypeid"] = "00000";
            pageParams["dtypeid"] = "00000";

            pageParams["pptypeid"] = pptypeid;
            pageParams["incltax"] = 0;
            pageParams["mode"] = "p";
            pageParams["operator"] = UserInfo.UserID;
            pageParams["begindate"] = PageParams.GetValue<string>("begindate");
            pageParams["enddate"] = PageParams.GetValue<string>("enddate");

            // Seven voucher-type keys are passed here, each defaulting to -1 when absent from
            // PageParams.
            pageParams["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            pageParams["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            pageParams["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            pageParams["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            pageParams["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            pageParams["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            pageParams["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);

            if (isBuyMode)
                pageParams["typeMode"] = TypeMode.进货汇总统计综合;
            else
                pageParams["typeMode"] = TypeMode.销售汇总统计综合;

            // PageParams is replaced outright with the new set instead of merged into the target
            // report's defaults.
            var rpt = new GoodsBuyAndSaleOrder();
            rpt.PageParams = pageParams;
            rpt.ExecuteMDI();
        }

        /// <summary>
        /// 查询客户采购/销售统计汇总
        /// </summary> 
        internal void DoShowUnitBuyAndSaleOrder(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
                return;
            //权限控制点：进货方为346；
            if (isBuyMode)
            {
                if (!LimitUtils.Limit(346, OperatorLimit.浏览, 1))
                    return;
            }
            //权限控制点：销售方为225；
            else
            {
                if (!LimitUtils.Limit(225, OperatorLimit.浏览, 1))
                    return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            //将选中的记录的细类编号传到实体窗口
            if (this.MainForm.Grid.SelectedRowIndex == -1)
                return;
            // Same construction as DoShowBuyOrSaleOrder, except mode is "b" and the typeMode
            // values are the unit-ranking modes.
            string pptypeid = data.GetValue<string>("pptypeid");
            var pageParams = new HashObject();
            pageParams["btypeid"] = "00000";
            pageParams["etypeid"] = "00000";
            pageParams["ptypeid"] = "00000";
            pageParams["ktypeid"] = "00000";
            pageParams["rtypeid"] = "00000";
            pageParams["dtypeid"] = "00000";

            pageParams["pptypeid"] = pptypeid;
            pageParams["incltax"] = 0;
            pageParams["mode"] = "b";
            pageParams["operator"] = UserInfo.UserID;
            pageParams["begindate"] = PageParams.GetValue<string>("begindate");
            pageParams["enddate"] = PageParams.GetValue<string>("enddate");

            pageParams["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            pageParams["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            pageParams["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            pageParams["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            pageParams["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            pageParams["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            pageParams["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);

            if (isBuyMode)
                pageParams["typeMode"] = TypeMode.进货单位统计综合;
            else
                pageParams["typeMode"] = TypeMode.销售单位统计综合;

            // The selected brand becomes the only non-root filter for the customer or unit ranking
            // report.
            var rpt = new UnitBuyAndSaleOrder();
            rpt.PageParams = pageParams;
            rpt.ExecuteMDI();
        }

        #endregion

        /// <summary>
        /// isList must be known before any controls are created, because the query, list and
        /// ranking buttons exist only on the tree level.
        /// </summary>
        protected override void InitPage()
        {
            //是否是列表级 
            bool isList = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;

            //此处为设置标题的代码,判断是明细级还是列表级			
            Form.Title = isBuyMode ? (isList ? "品牌进货排行榜列表" : "品牌进货排行榜") : (isList ? "品牌销售排行榜列表" : "品牌销售排行榜");

            //不显示左导航树，ForBack方法会判断              
            ReportCommon.IsShowBoard(MainForm, false);
            // The form title and the page title text use the same four-way choice between side and
            // level.
            MainForm.PageTitle.Text = isBuyMode ? (isList ? "品牌进货排行榜列表" : "品牌进货排行榜") : (isList ? "品牌销售排行榜列表" : "品牌销售排行榜");


            if (!isList)
            {
                // Only the tree level gets the buy-type and filter selectors. A list page keeps
                // the filters it inherited from the tree page.
                ReportCommon.GetBuyType(MainForm, isBuyMode);
                ReportCommon.GetFilter(MainForm);

                //查询条件
                var buttonCondi = new GraspButton()
                {
                    Text = "查询条件",
                    Name = "ConditionQuery"
                };
                // Each button is added to both MainForm.Controls and the bottom-left toolbar
                // items.
                buttonCondi.Click += DoConditionQuery;
                MainForm.Controls.Add(buttonCondi);
                MainForm.BottomLeft.Items.Add(buttonCondi);
            }

            // 明细账本
            var buttonDetail = new GraspButton()
            {
                Text = "明细账本",
                Name = "Detail"
            };
            // The ledger button is created at both levels, so a list page can still drill into a
            // brand's ledger.
            buttonDetail.Click += DoDetail;
            MainForm.Controls.Add(buttonDetail);
            MainForm.BottomLeft.Items.Add(buttonDetail);

            // Both grid fields name the brand id, so expanding a tree node requests child brands
            // by pptypeid.
            MainForm.Grid.ParentIdParam = "pptypeid";
            //主表格按分类加载需要主键
            MainForm.Grid.TypeIdField = "pptypeid";

            if (!isList)
            {
                // 列表
                var buttonList = new GraspButton()
                {
                    Text = "列表",
                    Name = "ShowList"
                };
                buttonList.Click += DoShowList;
                MainForm.Controls.Add(buttonList);
                MainForm.BottomLeft.Items.Add(buttonList);

                //左侧新增树状检索功能及相关设置
                MainForm.BaseInfoTreeView.TypeName = "pptype";
                // The left tree is bound to brand types before the board is set up.
                ReportCommon.ForBack(MainForm, false, "", "");


                var btnBuyOrSaleOrder = new GraspButton() { Text = isBuyMode ? "商品进货排行榜" : "商品销售排行榜", Name = "btnBuyOrSaleOrder" };
                // The button caption and the permission point checked in the handler both follow
                // isBuyMode.
                btnBuyOrSaleOrder.Click += DoShowBuyOrSaleOrder;
                MainForm.Controls.Add(btnBuyOrSaleOrder);
                MainForm.BottomLeft.Items.Add(btnBuyOrSaleOrder);

                var btnUnitBuyAndSaleOrder = new GraspButton() { Text = isBuyMode ? "单位进货排行榜" : "客户销售排行榜", Name = "btnUnitBuyAndSaleOrder" };
                btnUnitBuyAndSaleOrder.Click += DoShowUnitBuyAndSaleOrder;
                MainForm.Controls.Add(btnUnitBuyAndSaleOrder);
                MainForm.BottomLeft.Items.Add(btnUnitBuyAndSaleOrder);
            }

            //在表格主题区添加双击事件后，点击双击执行DoGridDoubleClick方法
            this.MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            // 过滤权限信息和隐藏列的设置
            this.MainForm.Grid.BeforeDataBind += DoBeforeDataBind;

        }
    }
}
