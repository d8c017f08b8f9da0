/*
 * Builds one report page, a department ranking, that works as either a purchase ranking or a sales
 * ranking depending on the "typeMode" page parameter. It also works as either a department tree or
 * a flat list depending on "treeOrList". InitPage adds the bottom buttons and hooks the grid
 * events, AppendGridColumns defines the grid columns, and DoBeforeDataBind hides or masks columns
 * before each bind. The buttons open a condition dialog, a detail ledger, a list-style copy of
 * this same page, or a goods ranking. Each one passes filters by copying values out of the shared
 * PageParams.
 */
namespace CarpaClient.Report
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Carpa;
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
    using CarpaServer.Common.Proxy;
    using GraspControls;

    public class DepartmentBuyAndSaleOrder : ReportPage<BuyAndSaleOrderServiceProxy>
    {
        /// <summary>
        /// True only when typeMode equals department_buy_analysis; any other value, including a
        /// missing one if GetValue yields the enum default, selects the sales layout.
        /// </summary>
        private bool isBuyMode
        {
            get
            {
                if (PageParams.GetValue<TypeMode>("typeMode") != TypeMode.department_buy_analysis)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Takes the first seven characters of the window title. With the titles InitPage sets,
        /// both the tree and list variants of a mode give the same name, e.g. "部门进货排行榜列表" becomes
        /// "部门进货排行榜". A title shorter than seven characters would make Substring throw.
        /// </summary>
        public override string HelpFileName()
        {
            return base.Form.Title.Substring(0, 7);
        }

        public override int Limit()
        {
            // Chooses one of two fixed values by mode and returns it unchanged.
            int num = this.isBuyMode ? 0x15b : 0xe2;
            return num;
        }

        public override void Initialize()
        {
            base.Initialize();
            // List mode is requested only by an explicit TreeOrList.List; a missing "treeOrList"
            // defaults to Tree, so flag is false.
            bool flag = (PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List) ? true : false;
            if (flag && !this.isBuyMode)
            {
                // The print name is replaced only for a sales report shown as a list; every other
                // combination keeps the base print name.
                base.MainForm.PrintReport.ReportName = "部门销售排行列表";
            }
            // The main action's tree flag is the inverse of list mode, so a list page never
            // behaves as a tree.
            base.MainAction.isTree = flag ? false : true;
            // Each mode uses its own grid configuration id, so column layouts saved for purchase
            // and sales stay separate.
            base.MainForm.Grid.ConfigID = this.isBuyMode ? 0x293 : 0x227;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Runs Initialize again so the grid ConfigID and isTree match the current mode before
            // the columns are built.
            this.Initialize();
            // The prefix turns the quantity header into "进货数量" or "销售数量".
            string str = this.isBuyMode ? "进货" : "销售";
            IList<Column> list = new List<Column>();
            list.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.QtyColumn(str + "数量", "qty", true, true));
            // The third argument of this column and of the two "sideqty" columns depends on
            // TraDevVersion: 2 for total pieces, 1 for the secondary-unit quantity.
            list.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
            list.Add(HHColumn.QtyColumn("其中赠送量", "presentqty", true, true));
            list.Add(HHColumn.TotalColumn("赠品零售额", "retailtotal", true, true));
            list.Add(HHColumn.TotalColumn("折前金额", "total", true, true));
            // Expression columns are derived from other fields of the row, here total minus
            // discounttotal. For example, total 100 and discounttotal 90 give a discount of 10.
            list.Add(HHColumn.ExpressionNumberColumn("折扣金额", "discount", "total-discounttotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
            // Unit price after discount is discounttotal/qty; 90 over 3 units gives 30.
            list.Add(HHColumn.ExpressionNumberColumn("折后单价", "discountPrice", "discounttotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            list.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            list.Add(HHColumn.ExpressionNumberColumn("税后单价", "taxprice", "tax_total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            Column column = HHColumn.TotalColumn("税额", "TaxTotal", true, true);
            column.Width = new DataGridLength(65.0);
            list.Add(column);
            list.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
            Column item = HHColumn.TotalColumn("优惠", "yhtotal", true, true);
            item.Width = new DataGridLength(65.0);
            list.Add(item);
            // The amount after the deduction is the tax-inclusive total minus yhtotal. Both of
            // these columns are later replaced through ReplaceToGap in HidePrivilege.
            list.Add(HHColumn.ExpressionNumberColumn("优惠后金额", "afteryhtotal", "tax_total-yhtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
            // Purchase mode appends its inbound, share and freight columns and returns here, so
            // none of the cost or profit columns below are added to a purchase grid.
            if (this.isBuyMode)
            {
                list.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
                list.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
                list.Add(HHColumn.CentRateColumn("进货比重(%)", "proportion", true, true));
                list.Add(HHColumn.TotalColumn("运费", "feetotal", true, true));
                list.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
                return list;
            }
            list.Add(HHColumn.ExpressionNumberColumn("成本单价", "costprice", "costtotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            list.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
            list.Add(HHColumn.TotalColumn("销售运费", "feetotal", true, true));
            // Gross profit is the discounted amount less cost and freight. For example, 90 - 60 -
            // 5 = 25.
            list.Add(HHColumn.ExpressionNumberColumn("毛利", "grossprofit", "discounttotal-costtotal-feetotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
            // The rate refers to the grossprofit expression column above, so that column must stay
            // defined. With the numbers above, 25/90*100 is about 27.78.
            list.Add(HHColumn.ExpressionNumberColumn("毛利率(%)", "grossprofitrate", "grossprofit/discounttotal*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
            list.Add(HHColumn.CentRateColumn("销售比重(%)", "proportion", true, true));
            list.Add(HHColumn.CentRateColumn("利润比重(%)", "profitsproportion", true, true));
            list.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
            return list;
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Opens a modal input dialog that is configured for a date range and for the filter
            // units this mode uses.
            InputBasePageAction pageAction = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.DateRange;
            mode.Units.Add(InputUnit.Ptype);
            mode.Units.Add(InputUnit.Btype);
            mode.Units.Add(InputUnit.Etype);
            mode.Units.Add(InputUnit.Ktype);
            // The Sltype unit is added only in sales mode, both as an input here and as a label
            // below.
            if (!this.isBuyMode)
            {
                mode.Units.Add(InputUnit.Sltype);
            }
            mode.Lable.Add(InputUnit.Date);
            mode.Lable.Add(InputUnit.Btype);
            mode.Lable.Add(InputUnit.Etype);
            mode.Lable.Add(InputUnit.Ktype);
            mode.Lable.Add(InputUnit.Ptype);
            if (!this.isBuyMode)
            {
                mode.Lable.Add(InputUnit.Sltype);
            }
            mode.BillMode = this.isBuyMode ? InputBillMode.Buy : InputBillMode.Sale;
            pageAction.PageParams["mode"] = (object) mode;
            pageAction.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject result = pageAction.result;
                // The dialog result is merged into this page's PageParams, so later calls such as
                // GetBuyMemoB and DoShowBuyOrSaleOrder see the new filters.
                result.CopyTo(base.PageParams);
                // The selected row and page index are captured before the refresh. The page is
                // reloaded in place, and the callback then selects the same row index again once
                // the data returns.
                int rowindex = base.MainForm.Grid.SelectedRowIndex;
                int pageIndex = base.MainForm.Grid.Pager.PageIndex;
                base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate {
                    ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
                });
                base.MainAction.UpdateLable(result);
            };
            pageAction.ExecuteModal();
        }

        internal void DoDetail(object sender, EventArgs e)
        {
            // Acts only when a row is selected; GetBuyMemoB checks the grid row once more before
            // opening anything.
            IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if (base.MainForm.Grid.SelectedRowIndex != -1)
            {
                this.GetBuyMemoB(selectedRowData);
            }
        }

        internal void DoShowList(object sender, EventArgs e)
        {
            // Opens a style dialog. Style 0 lists every department, and style 1 lists the selected
            // department.
            if (AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
            {
                GetListStyleAction action = new GetListStyleAction();
                IHashObject data = base.MainForm.Grid.SelectedRowData;
                if (base.MainForm.Grid.SelectedRowIndex != -1)
                {
                    action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", data["dtypeid"].ToString(), "dfullname");
                    action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                        int index = action.Form.ListStyle.SelectedIndex;
                        // Style 1 needs a row with child departments (sonnum > 0). A leaf row
                        // closes the dialog and reports an error through UIUtils.CheckError.
                        if ((data.GetValue<int>("sonnum") <= 0) && (index == 1))
                        {
                            action.Form.Close();
                            UIUtils.CheckError(true, "只能对一类部门进行列表!");
                        }
                        // A new instance of this same page gets a copy of the current parameters,
                        // forced to List mode with filter 0. Because it is in list mode, its
                        // InitPage adds only the detail button.
                        DepartmentBuyAndSaleOrder order = new DepartmentBuyAndSaleOrder();
                        base.PageParams.CopyTo(order.PageParams);
                        order.PageParams["treeOrList"] = TreeOrList.List;
                        order.PageParams["filter"] = 0;
                        // Style 0 uses "00000" with the name "全部部门"; style 1 uses the row's
                        // dtypeid and its name looked up from the dtype cache.
                        order.PageParams["dtypeid"] = (index == 0) ? "00000" : data["dtypeid"];
                        order.PageParams["dfullname"] = (index == 0) ? "全部部门" : (object)AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", data["dtypeid"].ToString(), "dfullname");
                        order.ExecuteMDI();
                    };
                    action.ExecuteModal();
                }
            }
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if (base.MainForm.Grid.SelectedRowIndex != -1)
            {
                // A double click opens the ledger only for leaf rows. A missing sonnum defaults to
                // 0 and counts as a leaf, while parent rows do nothing here.
                if (base.MainForm.Grid.SelectedRowData.GetValue<int>("sonnum", 0) <= 0)
                {
                    this.GetBuyMemoB(selectedRowData);
                }
            }
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Runs before every data bind. Columns are first gapped, then masked according to
            // permissions, and last the tree board is shown or hidden for the current mode.
            this.HidePrivilege();
            this.CheckLimit();
            this.IsShowTree();
        }

        private void HidePrivilege()
        {
            // These two deduction columns are replaced on every bind, whatever permissions the
            // user has.
            ReportCommon.ReplaceToGap(base.MainForm, new string[] { "yhtotal", "afteryhtotal" });
        }

        private void GetBuyMemoB(IHashObject data)
        {
            if (AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
            {
                // The ledger opens only when the browse permission check passes. The third
                // argument is true here, unlike the silent checks in CheckLimit.
                if (LimitUtils.Limit(0x13a, OperatorLimit.Browse, true))
                {
                    GetDlyMemo memo = new GetDlyMemo();
                    // The ledger parameters combine page-level filters (voucher types default to
                    // -1, ids default to "00000") with the clicked row's dtypeid and sltypeid, so
                    // the ledger is scoped to that department.
                    IHashObject obj3 = new HashObject {
                        ["firstVchType"] = base.PageParams.GetValue<int>("firstVchType", -1),
                        ["secondVchType"] = base.PageParams.GetValue<int>("secondVchType", -1),
                        ["thirdVchType"] = base.PageParams.GetValue<int>("thirdVchType", -1),
                        ["fourthVchType"] = base.PageParams.GetValue<int>("fourthVchType", -1),
                        ["fifthVchType"] = base.PageParams.GetValue<int>("fifthVchType", -1),
                        ["sixVchType"] = base.PageParams.GetValue<int>("sixVchType", -1),
                        ["sevenVchType"] = base.PageParams.GetValue<int>("sevenVchType", -1),
                        ["eightVchType"] = base.PageParams.GetValue<int>("eightVchType", -1),
                        ["vchtype"] = "0",
                        ["atypeid"] = "0000400001",
                        ["ptypeid"] = base.PageParams.GetValue<string>("ptypeid", "00000"),
                        ["btypeid"] = base.PageParams.GetValue<string>("btypeid", "00000"),
                        ["etypeid"] = base.PageParams.GetValue<string>("etypeid", "00000"),
                        ["ktypeid"] = base.PageParams.GetValue<string>("ktypeid", "00000"),
                        ["kwtypeid"] = base.PageParams.GetValue<string>("kwtypeid", "00000"),
                        ["dtypeid"] = data.GetValue<string>("dtypeid", "00000"),
                        ["pptypeid"] = base.PageParams.GetValue<string>("pptypeid", "00000"),
                        ["begindate"] = base.PageParams.GetValue<string>("begindate"),
                        ["enddate"] = base.PageParams.GetValue<string>("enddate"),
                        ["ztypeid"] = "00000",
                        ["ktypeid2"] = "00000",
                        ["sltypeid"] = data.GetValue<string>("sltypeid", "")
                    };
                    // Sales mode uses a different atypeid and adds Period "2"; purchase mode keeps
                    // "0000400001" and sets no period.
                    if (!this.isBuyMode)
                    {
                        obj3["mode"] = base.PageParams.GetValue<string>("mode");
                        obj3["atypeid"] = "0000300001";
                        obj3["Period"] = "2";
                    }
                    obj3["operator"] = UserInfo.UserID;
                    // "mode" is copied from PageParams in both modes, so the assignment inside the
                    // sales branch holds the same value.
                    obj3["mode"] = base.PageParams.GetValue<string>("mode");
                    obj3["typeMode"] = base.PageParams.GetValue<TypeMode>("typeMode");
                    obj3.CopyTo(memo.PageParams);
                    // The ledger is given a date-range input and a label list that holds only the
                    // date.
                    memo.PageParams["datemode"] = InputDataMode.DateRange;
                    List<InputUnit> list = new List<InputUnit>();
                    list.Add(InputUnit.Date);
                    memo.PageParams["lable"] = list;
                    memo.ExecuteMDI();
                }
            }
        }

        private void CheckLimit()
        {
            // Without this browse permission, purchase mode masks its price and amount columns and
            // sales mode masks its cost and profit columns.
            if (!LimitUtils.Limit(0x193, OperatorLimit.Browse, false))
            {
                if (this.isBuyMode)
                {
                    ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "inprice", "total", "intotal", "buyprice", "price", "discount", "discountPrice", "discounttotal", "taxprice", "tax_total", "taxtotal", "feetotal", "yhtotal", "afteryhtotal" });
                }
                else
                {
                    ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "costprice", "costtotal", "grossprofit", "grossprofitrate" });
                }
            }
            // Sales mode has a second, separate permission check that masks the sales amount,
            // profit and share columns. Some names appear in both lists, so both masks can apply
            // to the same column.
            if (!this.isBuyMode && !LimitUtils.Limit(0x34e, OperatorLimit.Browse, false))
            {
                ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "retailtotal", "total", "price", "discount", "discountPrice", "discounttotal", "taxprice", "tax_total", "taxtotal", "afteryhtotal", "grossprofit", "grossprofitrate", "proportion", "profitsproportion" });
            }
        }

        public override void IsShowTree()
        {
            // Same tree/list test as in Initialize; a missing key counts as tree, so the board is
            // shown.
            bool flag = (base.PageParams.ContainsKey("treeOrList") && (base.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List)) ? true : false;
            ReportCommon.IsShowBoard(base.MainForm, !flag);
        }

        protected override void InitPage()
        {
            // In list mode the condition, list and goods-ranking buttons are not created, and the
            // tree view type is not set. List pages therefore offer only the detail ledger.
            bool flag = (base.PageParams.ContainsKey("treeOrList") && (base.PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List)) ? true : false;
            base.Form.Title = this.isBuyMode ? (flag ? "部门进货排行榜列表" : "部门进货排行榜") : (flag ? "部门销售排行榜列表" : "部门销售排行榜");
            // The board starts hidden; IsShowTree shows it again on each bind in tree mode.
            ReportCommon.IsShowBoard(base.MainForm, false);
            base.MainForm.PageTitle.Text = this.isBuyMode ? (flag ? "部门进货排行榜列表" : "部门进货排行榜") : (flag ? "部门销售排行榜列表" : "部门销售排行榜");
            if (!flag)
            {
                ReportCommon.GetBuyType(base.MainForm, this.isBuyMode);
                ReportCommon.GetFilter(base.MainForm);
                GraspButton child = new GraspButton();
                child.Text = "查询条件";
                child.Name = "ConditionQuery";
                child.Click += new EventHandler(this.DoConditionQuery);
                base.MainForm.Controls.Add(child);
                base.MainForm.BottomLeft.Items.Add(child);
            }
            GraspButton item = new GraspButton();
            item.Text = "明细账本";
            item.Name = "Detail";
            item.Click += new EventHandler(this.DoDetail);
            base.MainForm.Controls.Add(item);
            base.MainForm.BottomLeft.Items.Add(item);
            // Rows are keyed by dtypeid both for parent navigation and as the type id, which
            // matches the dtypeid field that the handlers read from the selected row.
            base.MainForm.Grid.ParentIdParam = "dtypeid";
            base.MainForm.Grid.TypeIdField = "dtypeid";
            if (!flag)
            {
                GraspButton button3 = new GraspButton();
                button3.Text = "列表";
                button3.Name = "ShowList";
                button3.Click += new EventHandler(this.DoShowList);
                base.MainForm.Controls.Add(button3);
                base.MainForm.BottomLeft.Items.Add(button3);
                base.MainForm.BaseInfoTreeView.TypeName = "dtype";
                ReportCommon.ForBack(base.MainForm, false, "", "");
                GraspButton button4 = new GraspButton();
                button4.Text = this.isBuyMode ? "商品进货排行榜" : "商品销售排行榜";
                button4.Name = "btnBuyOrSaleOrder";
                button4.Click += new EventHandler(this.DoShowBuyOrSaleOrder);
                base.MainForm.Controls.Add(button4);
                base.MainForm.BottomLeft.Items.Add(button4);
            }
            // Grid events are hooked once, here, so the double-click and before-bind handlers run
            // for every load of this page.
            base.MainForm.Grid.RowDoubleClick += new EventHandler(this.DoGridDoubleClick);
            base.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeDataBind);
        }

        internal void DoShowBuyOrSaleOrder(object sender, EventArgs e)
        {
            if (AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
            {
                // Each mode checks its own permission before opening the goods ranking.
                if (this.isBuyMode ? LimitUtils.Limit(0x158, OperatorLimit.Browse, true) : LimitUtils.Limit(0xdf, OperatorLimit.Browse, true))
                {
                    IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
                    if (base.MainForm.Grid.SelectedRowIndex != -1)
                    {
                        IHashObject obj5;
                        string str = selectedRowData.GetValue<string>("dtypeid");
                        (obj5 = new HashObject())["btypeid"] = "00000";
                        obj5["etypeid"] = "00000";
                        obj5["ptypeid"] = "00000";
                        obj5["ktypeid"] = "00000";
                        obj5["rtypeid"] = "00000";
                        obj5["dtypeid"] = str;
                        obj5["incltax"] = 0;
                        obj5["mode"] = "p";
                        obj5["operator"] = UserInfo.UserID;
                        obj5["begindate"] = base.PageParams.GetValue<string>("begindate");
                        obj5["enddate"] = base.PageParams.GetValue<string>("enddate");
                        obj5["firstVchType"] = base.PageParams.GetValue<int>("firstVchType", -1);
                        obj5["secondVchType"] = base.PageParams.GetValue<int>("secondVchType", -1);
                        obj5["thirdVchType"] = base.PageParams.GetValue<int>("thirdVchType", -1);
                        obj5["fourthVchType"] = base.PageParams.GetValue<int>("fourthVchType", -1);
                        obj5["fifthVchType"] = base.PageParams.GetValue<int>("fifthVchType", -1);
                        obj5["sixVchType"] = base.PageParams.GetValue<int>("sixVchType", -1);
                        obj5["sevenVchType"] = base.PageParams.GetValue<int>("sevenVchType", -1);
                        IHashObject obj4 = obj5;
                        // The target report's typeMode follows this page's mode: goods purchase
                        // analysis for a purchase ranking, goods sales-out analysis for a sales
                        // ranking.
                        if (this.isBuyMode)
                        {
                            obj4["typeMode"] = TypeMode.goods_buy_analysis;
                        }
                        else
                        {
                            obj4["typeMode"] = TypeMode.goods_saleout_analysis;
                        }
                        new Reportp.GoodsBuyAndSaleOrder { PageParams = obj4 }.ExecuteMDI();
                    }
                }
            }
        }
    }
}
