/*
 * Builds an employee ranking report page with two branches. One is taken when the "typeMode" page
 * parameter equals TypeMode.e_PEmployee (the buy branch), the other for any other value (the sale
 * branch). The branch picks the limit id, grid config, title, columns, masked fields and which
 * report pages the bottom buttons open. A second switch, "treeOrList", separates tree view from
 * list view; InitPage adds the query, list and cross-report buttons only in tree view. Drill-down
 * handlers take "etypeid" from the selected grid row, combine it with date and voucher-type
 * filters from PageParams, and open another page as an MDI child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Reportp;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

using GraspControls;

namespace CarpaClient.Report
{
    public class EmployeeBuyAndSaleOrder : ReportPage<BuyAndSaleOrderServiceProxy>
    {
        /// <summary>
        /// True only when typeMode is exactly TypeMode.e_PEmployee, so every other TypeMode value
        /// falls into the sale branch.
        /// </summary>
        private bool isBuyMode { get { return PageParams.GetValue<TypeMode>("typeMode") != TypeMode.e_PEmployee ? false : true; } }

        #region 设置限制行数和标题
        public override int Limit()
        {
            // The buy branch returns 348 and the sale branch 227; ReportPage receives whichever
            // value matches the current typeMode.
            int limit = isBuyMode == true ? 348 : 227;
            return limit;
        }

        public override string HelpFileName()
        {
            // List view in the buy branch gives one help name and list view in the sale branch
            // another. Tree view in either branch falls back to MainForm.Title, which InitPage
            // sets.
            return (PageParams.GetValue("treeOrList", TreeOrList.Tree) == TreeOrList.List && isBuyMode == true) ? "职员进货排行榜" : (PageParams.GetValue("treeOrList", TreeOrList.Tree) == TreeOrList.List && isBuyMode == false) ? "客户销售排行列表" : MainForm.Title;
        }

        public override void Initialize()
        {
            base.Initialize();
            // A missing "treeOrList" key defaults to Tree, so a page opened without it is in tree
            // view.
            bool IsShowList = PageParams.GetValue("treeOrList", TreeOrList.Tree) == TreeOrList.List ? true : false;
            if (IsShowList && !isBuyMode)
            {
                // Only the sale list view renames the print report; the buy list view keeps
                // whatever ReportName already holds.
                MainForm.PrintReport.ReportName = "客户销售排行列表";//列表是客户销售排名列表
            }
            // isTree is always the inverse of list view.
            MainAction.isTree = IsShowList ? false : true;
            // Four grid configs from view and branch: list+buy 666, list+sale 549, tree+buy 660,
            // tree+sale 226.
            MainForm.Grid.ConfigID = IsShowList ? (isBuyMode == true ? 666 : 549) : (isBuyMode == true ? 660 : 226);
        }
        #endregion

        /// <summary>
        /// 设置本表列表特殊属性
        /// </summary>
        public void SetGridOptions()
        {
            // Distributing, grouping and collapsing are turned off unconditionally. Export and
            // expressions are turned off only when the permission check fails, and are otherwise
            // left as they were.
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
            if (!LimitUtils.Limit(426, OperatorLimit.e_Query)) MainForm.Grid.AllowExport = false;
            if (!LimitUtils.Limit(441, OperatorLimit.e_Query)) MainForm.Grid.AllowExpression = false;
        }

        /// <summary>
        /// 键报表定义的字段
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Initialize runs again here, so ConfigID, isTree and the print name match the current
            // PageParams before the columns are built.
            Initialize();
            IList<Column> columns = new List<Column>();
            // The employee column is keyed by "etypeid", the same field InitPage sets as the
            // grid's ParentIdParam and TypeIdField.
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8"));
            columns.Add(HHColumn.QtyColumn(isBuyMode ? "进货数量" : "销售数量", "qty"));//数量
            // The piece-count column depends on SysData.TraDevVersion being 2, while the sideqty
            // columns below depend on it being 1.
            columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2 ? true : false));//件数
            columns.Add(HHColumn.QtyColumn("其中赠送量", "presentqty"));//赠送数量
            columns.Add(HHColumn.TotalColumn("赠品零售额", "retailtotal"));//零售额
            // The pre-discount unit price column is added only in the buy branch's list view.
            if (PageParams.GetValue("treeOrList", TreeOrList.Tree) == TreeOrList.List && isBuyMode)
                columns.Add(HHColumn.ExpressionNumberColumn("折前单价", "price", "total/qty", DitDefInfo.DitPrice, "price"));//折前单价
            columns.Add(HHColumn.TotalColumn("折前金额", "total"));//折前金额
            // Discount is derived as total - discounttotal; for example, total 100 and
            // discounttotal 90 give 10.
            columns.Add(HHColumn.ExpressionNumberColumn("折扣金额", "discount", "total-discounttotal", DitDefInfo.DitTotal, "total",true,true,true,HorizontalAlignment.Right));//折扣金额
            // Unit prices here and below divide an amount by qty; for example, discounttotal 90
            // over qty 3 gives 30.
            columns.Add(HHColumn.ExpressionNumberColumn("折后单价", "discountPrice", "discounttotal/qty", DitDefInfo.DitPrice, "price"));//折后单价
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal"));//折后金额
            columns.Add(HHColumn.ExpressionNumberColumn("税后单价", "taxprice", "tax_total/qty", DitDefInfo.DitPrice, "price"));//税后单价
            columns.Add(HHColumn.TotalColumn("税额", "TaxTotal"));//税额
            columns.Add(HHColumn.TotalColumn("价税合计", "tax_total"));//价税合计
            // The buy branch adds inbound price and amount, share and freight, and it is the only
            // branch that adds a sonnum column.
            if (isBuyMode)//进货模式
            {
                columns.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice, "price"));//入库单价
                columns.Add(HHColumn.TotalColumn("入库金额", "intotal"));//入库金额
                columns.Add(HHColumn.CentRateColumn("进货比重(%)", "proportion"));//进货比重(%)
                columns.Add(HHColumn.TotalColumn("运费", "feetotal"));//运费
                // sonnum is the child count that DoShowList and DoGridDoubleClick read from the
                // selected row.
                columns.Add(HHColumn.QtyColumn("", "sonnum", false));
                columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false));//副单位数量
            }
            else//销售模式
            {
                // The sale branch swaps the inbound figures for cost, freight, gross profit and
                // its rates.
                columns.Add(HHColumn.ExpressionNumberColumn("成本单价", "costprice", "costtotal/qty", DitDefInfo.DitPrice, "price"));//成本单价
                columns.Add(HHColumn.TotalColumn("成本金额", "costtotal"));
                columns.Add(HHColumn.TotalColumn("销售运费", "feetotal"));//销售运费
                // Gross profit is discounttotal - costtotal - feetotal; for example, 90 - 60 - 5
                // gives 25.
                columns.Add(HHColumn.ExpressionNumberColumn("毛利", "grossprofit", "discounttotal-costtotal-feetotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));//毛利
                // The rate builds on the grossprofit expression: 25 / 90 * 100 is about 27.78.
                columns.Add(HHColumn.ExpressionNumberColumn("毛利率(%)", "grossprofitrate", "grossprofit/discounttotal*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));//毛利率
                columns.Add(HHColumn.CentRateColumn("销售比重(%)", "proportion"));//销售比重(%)
                columns.Add(HHColumn.CentRateColumn("利润比重(%)", "profitsproportion"));//利润比重(%)
                columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false));//副单位数量
            }
            return columns;
        }

        #region 显示查询条件
        void DoConditionQuery(object sender, System.EventArgs e)
        {
            // Opens the query-condition dialog modally; the InputMode built below decides which
            // input units and labels it shows.
            InputBasePageAction action = new InputBasePageAction();//打开查询条件
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Standard;//业务数据的填写方式是标准方式
            mode.Units.Add(InputUnit.CurrentBaseBill);//单据
            mode.Units.Add(InputUnit.Dep);//部门
            mode.Units.Add(InputUnit.EType);//职员
            mode.Units.Add(InputUnit.Ptype);//商品
            // Delivery type is offered only in the sale branch, both as an input unit and as a
            // label.
            if (!isBuyMode)
            {
                mode.Units.Add(InputUnit.DType);//配送方式
            }
            mode.Lable.Add(InputUnit.IncluDep);//部门
            mode.Lable.Add(InputUnit.Dep);//部门
            mode.Lable.Add(InputUnit.WareHouse);//仓库
            mode.Lable.Add(InputUnit.EType);//职员
            mode.Lable.Add(InputUnit.Ptype);//商品
            mode.Lable.Add(InputUnit.CurrentBaseBill);//单据
            if (!isBuyMode)
            {
                mode.Lable.Add(InputUnit.DType);//配送方式
            }

            // The buy branch uses the purchase-in bill mode and the sale branch the sales-out bill
            // mode.
            mode.BillMode = isBuyMode == true ? InputBillMode.purchaseInManage : InputBillMode.saLeOutStorage;//采购入库单和销售单
            action.PageParams["mode"] = mode;

            action.Form.Ok += (sender1, e1) =>//数据返回以后
            {
                IHashObject result = action.result;
                // The dialog result is copied over PageParams, so the tree refresh and page
                // refresh below use the new filters.
                result.CopyTo(PageParams);//赋值给args
                CarpaClient.Common.ReportCommon.RefreshTree(MainForm, false, "", "");//刷新树
                // Row and page index are captured before the refresh, and the callback reselects
                // the old row once the page reloads.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate { CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
                // Labels are updated from the same result that was copied into PageParams.
                MainAction.UpdateLable(result);//刷新labe
            };
            action.ExecuteModal();
        }
        #endregion
        #region 明细账本
        void DoDetail(object sender, System.EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            // SelectedRowIndex of -1 means no row is selected, so nothing is opened.
            if (MainForm.Grid.SelectedRowIndex == -1) return;//表格内数据为空
            GetBuyMemoB(data);
        }
        #endregion
        #region 展示列表
        void DoShowList(object sender, System.EventArgs e)
        {
            // Stops early when the grid row check fails, before the list-style dialog is created.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1)) return;
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;//表格内数据为空
            // The dialog shows the selected employee's full name, looked up from the base-info
            // cache by etypeid.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", data["etypeid"].ToString(), "efullname");
            action.Form.Ok += (sender1, e1) =>
            {
                int index = action.Form.ListStyle.SelectedIndex;
                // Style index 1 lists the selected employee's group. Rows whose sonnum is zero or
                // less have no children, so the dialog is closed and CheckError is called with
                // true.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类职员进行列表!");
                }
                // The new page starts from a copy of this page's PageParams, then switches to list
                // view with filter 0.
                EmployeeBuyAndSaleOrder actionNew = new EmployeeBuyAndSaleOrder();
                PageParams.CopyTo(actionNew.PageParams);
                actionNew.PageParams["treeOrList"] = TreeOrList.List;
                actionNew.PageParams["filter"] = 0;
                // Style index 0 lists all employees under "00000"; any other index uses the
                // selected row's etypeid and name.
                actionNew.PageParams["etypeid"] = (index == 0) ? "00000" : data["etypeid"];
                actionNew.PageParams["efullname"] = (index == 0) ? "全部职员" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", data["etypeid"].ToString(), "efullname");
                actionNew.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        #endregion
        #region 表格双击事件
        void DoGridDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;//表格内数据为空
            // Double-click opens the ledger only for rows whose sonnum is 0 or missing; rows with
            // children do nothing here.
            if (data.GetValue("sonnum", 0) == 0)GetBuyMemoB(data);
        }

        void GetBuyMemoB(IHashObject data)
        {
            // Both the grid row check and permission 314 must pass before any parameters are
            // built.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;
            if (!LimitUtils.Limit(314, OperatorLimit.e_Query, 1)) return;
            GetDlyMemo action = new GetDlyMemo();
            IHashObject paramValues = new HashObject();
            // Each voucher-type filter is taken from PageParams, defaulting to -1 when absent.
            paramValues["firstVchType"] = PageParams.GetValue("firstVchType", -1);
            paramValues["secondVchType"] = PageParams.GetValue("secondVchType", -1);
            paramValues["thirdVchType"] = PageParams.GetValue("thirdVchType", -1);
            paramValues["fourthVchType"] = PageParams.GetValue("fourthVchType", -1);
            paramValues["fifthVchType"] = PageParams.GetValue("fifthVchType", -1);
            paramValues["sixVchType"] = PageParams.GetValue("sixVchType", -1);
            paramValues["sevenVchType"] = PageParams.GetValue("sevenVchType", -1);
            paramValues["eightVchType"] = PageParams.GetValue("eightVchType", -1);
            paramValues["vchtype"] = "0";
            // This atypeid is the buy-branch value; the sale branch replaces it further down.
            paramValues["atypeid"] = "0000400001";
            paramValues["ptypeid"] = PageParams.GetValue("ptypeid", "00000");
            paramValues["btypeid"] = PageParams.GetValue("btypeid", "00000");
            paramValues["bfullname"] = PageParams.GetValue("bfullname", "全部单位");
            // The employee comes from the clicked row. The other type ids come from page filters,
            // defaulting to "00000", while ztypeid and ktypeid2 are fixed.
            paramValues["etypeid"] = data.GetValue("etypeid", "00000");
            paramValues["efullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", data.GetValue<string>("etypeid"), "efullname");
            paramValues["ktypeid"] = PageParams.GetValue("ktypeid", "00000");
            paramValues["kwtypeid"] = PageParams.GetValue("kwtypeid", "00000");
            paramValues["dtypeid"] = PageParams.GetValue("dtypeid", "00000");
            paramValues["pptypeid"] = PageParams.GetValue("pptypeid", "00000");
            paramValues["begindate"] = PageParams.GetValue<string>("begindate");
            paramValues["enddate"] = PageParams.GetValue<string>("enddate");
            paramValues["ztypeid"] = "00000";
            paramValues["ktypeid2"] = "00000";
            paramValues["mode"] = PageParams.GetValue<string>("mode");
            paramValues["sltypeid"] = data.GetValue("sltypeid", "");
            //销售
            if (!isBuyMode)
            {
                // The sale branch overrides atypeid and adds Period "2"; the buy branch sends
                // neither value.
                paramValues["atypeid"] = "0000300001";
                paramValues["Period"] = "2";
            }
            paramValues["operator"] = UserInfo.UserID;
            paramValues["typeMode"] = PageParams.GetValue<TypeMode>("typeMode");
            // paramValues is copied in first, then datemode and lable are set, so those two are
            // added on top of the copied values.
            paramValues.CopyTo(action.PageParams);
            action.PageParams["datemode"] = InputDataMode.Standard;
            List<InputUnit> lable = new List<InputUnit>();
            // The ledger gets three label units: including department, department and warehouse.
            lable.Add(InputUnit.IncluDep); lable.Add(InputUnit.Dep); lable.Add(InputUnit.WareHouse);
            action.PageParams["lable"] = lable;

            action.ExecuteMDI();
        }
        #endregion

        void DoBeforDataBind(object sender, EventArgs e)
        {
            // Board visibility and field masking are reapplied before every data bind, so they
            // follow changes to PageParams.
            IsShowTree();
            CheckLimit();
        }

        void CheckLimit()
        {
            // Without permission 403, the buy branch masks its price and amount fields and the
            // sale branch masks cost and profit fields.
            if (!LimitUtils.Limit(403, OperatorLimit.e_Query))
                if (isBuyMode)
                {
                    ReportCommon.ReplaceToMack(MainForm.Grid
                    , new string[] { "inprice", "total", "intotal", "buyprice", "price", "discount"
                        , "discountPrice", "discounttotal", "taxprice", "tax_total", "taxtotal", "feetotal" });
                }
                else
                { ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "costprice", "costtotal", "grossprofit", "grossprofitrate" }); }

            // The sale branch also checks permission 846, and without it masks a wider set
            // covering retail, amounts, profit and shares.
            if (!isBuyMode && !LimitUtils.Limit(846, OperatorLimit.e_Query))
            { ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "retailtotal", "total", "price", "discount", "discountPrice", "discounttotal", "taxprice", "tax_total", "taxtotal", "afteryhtotal", "grossprofit", "grossprofitrate", "proportion", "profitsproportion" }); }
        }

        public override void IsShowTree()
        {
            // A missing "treeOrList" key counts as tree view, so the board is shown.
            bool isShowBoard = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List ? true : false;//是否是展示列表
            // The board is shown in tree view and hidden in list view.
            ReportCommon.IsShowBoard(MainForm, !isShowBoard);
        }

        protected override void InitPage()
        {
            bool isShowBoard = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List ? true : false;//是否是展示列表
            // Four titles from branch and view; the page title text is set to the same value.
            Form.Title = isBuyMode == true ? (isShowBoard ? "职员进货排行榜列表" : "职员进货排行榜") : (isShowBoard ? "职员销售排行榜列表" : "职员销售排行榜");
            MainForm.PageTitle.Text = Form.Title;

            // Tree view alone gets the buy-type and filter setup and the query-condition button.
            if (!isShowBoard)
            {
                ReportCommon.GetBuyType(MainForm, isBuyMode);
                ReportCommon.GetFilter(MainForm);
                GraspButton conditionQuery = new GraspButton();//查询条件
                conditionQuery.Text = "查询条件";
                conditionQuery.Name = "ConditionQuery";
                conditionQuery.Click += DoConditionQuery;
                MainForm.Controls.Add(conditionQuery);
                MainForm.BottomLeft.Items.Add(conditionQuery);
            }
            // The ledger button is added in both views.
            GraspButton detail = new GraspButton();//明细账本
            detail.Text = "明细账本";
            detail.Name = "Detail";
            detail.Click += DoDetail;
            MainForm.Controls.Add(detail);
            MainForm.BottomLeft.Items.Add(detail);

            // Tree navigation and the grid's type lookup both use etypeid.
            MainForm.Grid.ParentIdParam = "etypeid";
            MainForm.Grid.TypeIdField = "etypeid";

            // Tree view also gets the list button, the employee tree and two buttons that open
            // related ranking pages.
            if (!isShowBoard)
            {
                GraspButton list = new GraspButton();//列表
                list.Text = "列表";
                list.Name = "ShowList";
                list.Click += DoShowList;
                MainForm.Controls.Add(list);
                MainForm.BottomLeft.Items.Add(list);
                // The tree is bound to the etype base-info type before ReportCommon.ForBack runs.
                MainForm.BaseInfoTreeView.TypeName = "etype";//职员档案类型
                ReportCommon.ForBack(MainForm, false, "", "");//加载树结构完毕之后的操作

                GraspButton btnBuyOrder = new GraspButton();
                // The button text follows the branch, matching the page DoShowBuyOrSaleOrder
                // opens.
                btnBuyOrder.Text = isBuyMode == true ? "商品进货排行榜" : "商品销售排行榜";
                btnBuyOrder.Name = "btnBuyOrSaleOrder";
                btnBuyOrder.Click += new System.EventHandler(DoShowBuyOrSaleOrder);
                MainForm.Controls.Add(btnBuyOrder);
                MainForm.BottomLeft.Items.Add(btnBuyOrder);

                GraspButton btnSaleOrder = new GraspButton();
                btnSaleOrder.Text = isBuyMode == true ? "单位进货排行榜" : "客户销售排行榜";
                btnSaleOrder.Name = "btnUnitBuyAndSaleOrder";
                btnSaleOrder.Click += new System.EventHandler(DoShowUnitBuyAndSaleOrder);
                MainForm.Controls.Add(btnSaleOrder);
                MainForm.BottomLeft.Items.Add(btnSaleOrder);

            }
            // Both grid handlers are attached in every view; DoBeforDataBind is the point where
            // masking takes effect.
            MainForm.Grid.RowDoubleClick += (new System.EventHandler(DoGridDoubleClick));
            MainForm.Grid.BeforeDataBind += new System.EventHandler(DoBeforDataBind);
        }
        #region 进货或者销售排行
        void DoShowBuyOrSaleOrder(object sender, EventArgs e)
        {
            // The permission id depends on the branch: 344 for buy and 223 for sale.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;
            if (isBuyMode)
            { if (!LimitUtils.Limit(344, OperatorLimit.e_Query, 1)) return; }
            else
            { if (!LimitUtils.Limit(223, OperatorLimit.e_Query, 1)) return; }

            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;//表格内数据为空
            string etypeid = data.GetValue<string>("etypeid");
            // This is a fresh parameter set rather than a copy. Only etypeid comes from the row;
            // dates and seven voucher types come from PageParams, the other type ids are "00000",
            // mode is "p" and incltax is 0.
            IHashObject result = new HashObject();
            result["btypeid"] = "00000";
            result["etypeid"] = etypeid;
            result["ptypeid"] = "00000";
            result["ktypeid"] = "00000";
            result["rtypeid"] = "00000";
            result["dtypeid"] = "00000";
            result["incltax"] = 0;
            result["mode"] = "p";
            result["operator"] = UserInfo.UserID;
            result["begindate"] = PageParams.GetValue<string>("begindate");
            result["enddate"] = PageParams.GetValue<string>("enddate");
            result["firstVchType"] = PageParams.GetValue("firstVchType", -1);
            result["secondVchType"] = PageParams.GetValue("secondVchType", -1);
            result["thirdVchType"] = PageParams.GetValue("thirdVchType", -1);
            result["fourthVchType"] = PageParams.GetValue("fourthVchType", -1);
            result["fifthVchType"] = PageParams.GetValue("fifthVchType", -1);
            result["sixVchType"] = PageParams.GetValue("sixVchType", -1);
            result["sevenVchType"] = PageParams.GetValue("sevenVchType", -1);
            // The goods ranking page gets e_Buy or e_Sale, matching this page's branch.
            result["typeMode"] = isBuyMode == true ? TypeMode.e_Buy : TypeMode.e_Sale;//进货或者销售
            new GoodsBuyAndSaleOrder()
            {
                PageParams = result
            }.ExecuteMDI();
        }
        #endregion
        #region 客户进货或者销售排行
        void DoShowUnitBuyAndSaleOrder(object sender, EventArgs e)
        {
            // The same pattern as DoShowBuyOrSaleOrder, checking permission 346 for buy and 225
            // for sale.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;
            if (isBuyMode)
            { if (!LimitUtils.Limit(346, OperatorLimit.e_Query, 1)) return; }
            else
            { if (!LimitUtils.Limit(225, OperatorLimit.e_Query, 1)) return; }

            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;//表格内数据为空
            string etypeid = data.GetValue<string>("etypeid");
            IHashObject result = new HashObject();
            // Every type filter except the selected employee is reset to "00000", so the unit
            // ranking covers all goods, warehouses and delivery types.
            result["btypeid"] = "00000"; result["etypeid"] = etypeid; result["ptypeid"] = "00000";
            result["ktypeid"] = "00000"; result["rtypeid"] = "00000"; result["dtypeid"] = "00000";
            result["incltax"] = 0;
            // Mode "b" is used here, whereas the goods ranking uses "p".
            result["mode"] = "b";
            result["operator"] = UserInfo.UserID;
            result["begindate"] = PageParams.GetValue<string>("begindate");
            result["enddate"] = PageParams.GetValue<string>("enddate");
            result["firstVchType"] = PageParams.GetValue("firstVchType", -1);
            result["secondVchType"] = PageParams.GetValue("secondVchType", -1);
            result["thirdVchType"] = PageParams.GetValue("thirdVchType", -1);
            result["fourthVchType"] = PageParams.GetValue("fourthVchType", -1);
            result["fifthVchType"] = PageParams.GetValue("fifthVchType", -1);
            result["sixVchType"] = PageParams.GetValue("sixVchType", -1);
            result["sevenVchType"] = PageParams.GetValue("sevenVchType", -1);
            // The unit ranking page gets e_PUnit in the buy branch and e_SUnit in the sale branch.
            result["typeMode"] = isBuyMode == true ? TypeMode.e_PUnit : TypeMode.e_SUnit;//进货或者销售
            new UnitBuyAndSaleOrder()
            {
                PageParams = result
            }.ExecuteMDI();
        }
        #endregion
    }
}
