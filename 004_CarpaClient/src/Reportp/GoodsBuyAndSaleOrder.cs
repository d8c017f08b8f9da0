/*
 * A goods purchase or sales ranking report page that serves both modes, chosen by the "typeMode"
 * page parameter, in a tree layout or a flat list layout. Initialize and AppendGridColumns fix the
 * grid config and columns for the current mode and layout. InitPage builds the buttons, info
 * labels and grid event hooks that later drive the query dialog, the ledger-detail page and the
 * child list page. DoShowList opens a second copy of this page in list layout, marked as a menu
 * call, so that copy refreshes its labels through MainAction and not through the local labels.
 * Permission checks mask sensitive price and profit columns before each bind.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using System;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Report;
using GraspControls;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Report;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using CarpaClient.Common;
using InputMode = CarpaClientScheme.Input.InputMode;


namespace CarpaClient.Reportp
{
    /// <summary>
    /// 进销货排行
    /// </summary>
    public partial class GoodsBuyAndSaleOrder : ReportPage<BuyAndSaleOrderServiceProxy>
    {
        #region 公用的一些解析
        /// <summary>
        /// True only when typeMode is 进货 (purchase); any other value, including the default, runs
        /// the page in sales mode. It is read from PageParams on every access, so a later change to
        /// typeMode takes effect.
        /// </summary>
        private bool isBuyMode { get { return PageParams.GetValue<TypeMode>("typeMode") == TypeMode.进货; } }
        /// <summary>
        /// True only for the exact string "1", which DoShowList sets on the child list page it
        /// opens.
        /// </summary>
        private bool isMenuCall { get { return PageParams.GetValue<string>("isMenuCall") == "1" ? true : false; } }

        /// <summary>
        /// Returns one of two fixed limit ids, picked by mode.
        /// </summary>
        public override int Limit()
        {
            return isBuyMode ? 344 : 223;
        }

        /// <summary>
        /// A missing "treeOrList" counts as Tree. Only list layouts get a fixed help name; tree
        /// layouts in either mode fall back to the form title.
        /// </summary>
        public override string HelpFileName()
        {
            bool isListTree = PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List ? true : false;
            if (isListTree && isBuyMode)
            {
                return "商品进货排行榜";
            }
            else if (isListTree && !isBuyMode)
            {
                return "商品销售排行列表";
            }
            return this.MainForm.Title;
        }
        #endregion

        #region 初始化数据值

        /// <summary>
        /// base.Initialize runs first; then, in sales list mode only, the print report name is
        /// overridden.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            bool isListTree = PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List ? true : false;
            if (isListTree && !isBuyMode)
            {
                MainForm.PrintReport.ReportName = "商品销售排行列表";
            }
            // isTree is the inverse of list layout, so a missing treeOrList leaves the action in
            // tree mode.
            MainAction.isTree = !isListTree;
            // Four grid configs, picked by layout then mode: list+buy 663, list+sale 547, tree+buy
            // 657, tree+sale 224.
            this.MainForm.Grid.ConfigID = isListTree ? (isBuyMode ? 663 : 547) : (isBuyMode ? 657 : 224);
        }
        public override bool IsShowUnit2()
        {
            return true;
        }
        #endregion

        #region 表格追加列

        protected override IList<Column> AppendGridColumns()
        {
            // Re-runs Initialize so the grid ConfigID and isTree match the current parameters
            // before the columns are built.
            Initialize();
            string qtyName = isBuyMode ? @"进货" : @"销售";
            IList<Column> columns = new List<Column>();
            // The supplier-side code column cannot be hidden; DoLoaded applies the same lock to
            // the generated "ptypeid_pusercode" column.
            Column c1 = HHColumn.TextColumn("对方商品编号", "pusercode", false, true); c1.AllowHide = false;
            columns.Add(c1);
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8"));
            columns.Add(HHColumn.QtyColumn(qtyName + "数量", "qty", true, true));
            // The third argument here depends on TraDevVersion being 2, whereas the side-unit
            // quantity columns further down use TraDevVersion 1.
            columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
            columns.Add(HHColumn.TextColumn("辅助" + qtyName + "数量", "unitqty", true, true));
            // Unit price is the expression total/qty, e.g. total 500 over qty 20 gives 25.
            columns.Add(HHColumn.ExpressionNumberColumn(qtyName + "单价", "buyprice", "total/qty", DitDefInfo.DitPrice, "price", true,false, true));
            columns.Add(HHColumn.QtyColumn("其中赠送量", "presentqty", true, true));
            columns.Add(HHColumn.TotalColumn("赠品零售额", "retailtotal", true, true));
            // The separate pre-discount price column "price" is added only in list layout in
            // purchase mode. It uses the same total/qty expression as buyprice.
            if (PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List&&isBuyMode)
            {
                columns.Add(HHColumn.ExpressionNumberColumn("折前单价", "price", "total/qty", DitDefInfo.DitPrice, "price", true,false, true));
            }
            columns.Add(HHColumn.TotalColumn("折前金额", "total", true, true));
            // Discount is the pre-discount total minus the discounted total, e.g. 500 - 450 = 50.
            columns.Add(HHColumn.ExpressionNumberColumn(@"折扣金额", @"discount", @"total-discounttotal", DitDefInfo.DitTotal, @"total", true, true, true, HorizontalAlignment.Right));
            columns.Add(HHColumn.ExpressionNumberColumn(@"折后单价", @"discountPrice", @"discounttotal/qty", DitDefInfo.DitPrice, @"price",true,false, true));
            columns.Add(HHColumn.TotalColumn(@"折后金额", @"discounttotal", true, true));
            // Price after tax divides the tax-inclusive total by quantity, e.g. 526.5 / 20 =
            // 26.325.
            columns.Add(HHColumn.ExpressionNumberColumn(@"税后单价", @"taxprice", @"tax_total/qty", DitDefInfo.DitPrice, @"price", true,false, true));
            columns.Add(HHColumn.TotalColumn("税额", "taxtotal", true, true));
            columns.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
            // Purchase mode adds inbound price, amount, share and freight; sales mode instead adds
            // cost, gross profit and the two share columns.
            if (isBuyMode)
            {
                columns.Add(HHColumn.ExpressionNumberColumn(@"入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice, @"price",true,false, true));
                columns.Add(HHColumn.TotalColumn(@"入库金额", @"intotal", true, true));
                columns.Add(HHColumn.CentRateColumn(@"进货比重(%)", @"proportion", true, true));
                columns.Add(HHColumn.TotalColumn(@"运费", @"feetotal", true, true));
                columns.Add(HHColumn.QtyColumn(@"副单位数量", @"sideqty", SysData.TraDevVersion == 1 , true));
            }
            else
            {
                columns.Add(HHColumn.ExpressionNumberColumn(@"成本单价", @"costprice", @"costtotal/qty", DitDefInfo.DitPrice, @"price",true,false, true));
                columns.Add(HHColumn.TotalColumn(@"成本金额", @"costtotal", true, true));
                columns.Add(HHColumn.TotalColumn(@"销售运费", @"feetotal", true, true));
                // Gross profit deducts cost and freight from the discounted total, e.g. 450 - 300
                // - 30 = 120.
                columns.Add(HHColumn.ExpressionNumberColumn(@"毛利", @"grossprofit", @"discounttotal-costtotal-feetotal", DitDefInfo.DitTotal, @"total", true, true, true, HorizontalAlignment.Right));
                // The rate relates that profit to the discounted total, e.g. 120 / 450 * 100 ≈
                // 26.67.
                columns.Add(HHColumn.ExpressionNumberColumn(@"毛利率(%)", @"grossprofitrate", @"grossprofit/discounttotal*100", DitDefInfo.DitcentRate, @"centrate",true,false, true, HorizontalAlignment.Right));
                columns.Add(HHColumn.CentRateColumn(@"销售比重(%)", @"proportion", true, true));
                columns.Add(HHColumn.CentRateColumn(@"利润比重(%)", @"profitsproportion", true, true));
                columns.Add(HHColumn.QtyColumn(@"副单位数量", @"sideqty", SysData.TraDevVersion == 1, true));
            }



            return columns;
        }
        #endregion

        #region 菜单事件挂接

        /// <summary>
        /// Opens the query-condition dialog and, on OK, reloads the report with the new conditions
        /// while keeping the current page and row.
        /// </summary>
        internal void DoConditionQuery(object sender, System.EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            // Append mode with date range, top-N and price mode; sales mode also adds the
            // inventory quantity unit.
            InputMode mode = new InputMode
            {
                DataMode = InputDataMode.Append,
                Units = 
                { 
                    InputUnit.BeginDate,InputUnit.EndDate,InputUnit.TopNumber,InputUnit.PriceMode,
                }
            };
            if (!isBuyMode)
            {
                mode.Units.Add(InputUnit.InvenQty);
            }
            // The label list mirrors the input units in the same order, with the search-date
            // caption first.
            mode.Lable.Add(InputUnit.LableSearchDate);
            mode.Lable.Add(InputUnit.BeginDate);
            mode.Lable.Add(InputUnit.EndDate);
            mode.Lable.Add(InputUnit.TopNumber);
            mode.Lable.Add(InputUnit.PriceMode);
            if (!isBuyMode)
            {
                mode.Lable.Add(InputUnit.InvenQty);
            }
            mode.BillMode = isBuyMode ? InputBillMode.Buy : InputBillMode.Sale;
            action.PageParams["mode"] = mode;
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                IHashObject data = action.result;
                // The dialog result is merged into PageParams, so the later refreshes and label
                // updates read the new conditions.
                data.CopyTo(PageParams);
                ReportCommon.RefreshTree(MainForm, false);
                // Row and page index are captured before the refresh, so the callback passed to
                // RefreshPage can reselect the old row on the same page.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
                // Menu-call pages have no local TLable/BLable labels (InitPage skips them), so
                // their labels are updated through MainAction.
                if (isMenuCall)
                {
                    MainAction.UpdateLable(data);
                }
                else
                {
                    UpdateLable();
                }
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Opens the ledger detail for the selected row; nothing happens when no row is selected
        /// (index -1).
        /// </summary>
        internal void DoDetail(object sender, System.EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            GetBuyMemoB(data);
        }

        /// <summary>
        /// Asks whether to list all goods or only the selected category, then opens a new
        /// list-layout instance of this page.
        /// </summary>
        internal void DoShowList(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            // The dialog shows the selected goods' full name, looked up from the base-info cache
            // by ptypeid.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                int listStyle = action.Form.ListStyle.SelectedIndex;
                // Style index 1 (list the selected category) needs a row with sonnum above 0;
                // otherwise the dialog is closed and the error message is raised through
                // UIUtils.CheckError.
                if (data.GetValue<int>("sonnum") <= 0 && listStyle == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                GoodsBuyAndSaleOrder a = new GoodsBuyAndSaleOrder();
                // All current parameters are copied first, then the list-specific keys below
                // override them.
                PageParams.CopyTo(a.PageParams);
                a.PageParams["isMenuCall"] = "1";
                a.PageParams["preecode"] = false;
                a.PageParams["filter"] = 0;
                a.PageParams["treeOrList"] = TreeOrList.List;
                // Style 0 lists everything, using id "00000" with the name 全部商品 (all goods); style
                // 1 restricts the list to the selected row's ptypeid.
                a.PageParams["ptypeid"] = listStyle == 0 ? "00000" : data["ptypeid"];
                a.PageParams["pfullname"] = listStyle == 0 ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                a.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        //内部调用的函数
        internal void DoGridDoubleClick(object sender, System.EventArgs e)
        {
            // A double click opens the ledger detail only for rows whose sonnum is 0, with 0 also
            // taken when the field is missing.
            AppUtilsClient.CheckGridRow(MainForm.Grid);
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            if (data.GetValue<int>("sonnum", 0) == 0)
            {
                GetBuyMemoB(data);
            }

        }

        /// <summary>
        /// Runs before each grid bind: it sets up the unit quantity column, the user code, the tree
        /// board visibility, and finally masks columns the user may not view.
        /// </summary>
        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty");
            ReportCommon.IsGetUserCode(MainForm);
            IsShowTree();
            CheckLimit();
        }

        internal void DoLoaded(object sender, System.EventArgs e)
        {
            // The column may be absent, hence the null check.
            var pusercodeColumn = MainForm.Grid.FindColumn("ptypeid_pusercode");
            if (pusercodeColumn != null) pusercodeColumn.AllowHide = false;
            // Only pages not opened as a menu call own the info labels, so only they fill them
            // here.
            bool bl = PageParams.GetValue<string>("isMenuCall") == "1" ? true : false;
            if (bl == false)
            {
                UpdateLable();
            }
        }

        #endregion
        // 公用的函数
        #region 菜单响应函数

        //打开明细函数
        private void GetBuyMemoB(IHashObject data)
        {
            // Shared by DoDetail and DoGridDoubleClick. It first requires a valid grid row and
            // view right 314, then opens the GetDlyMemo page.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
                return;
            if (LimitUtils.Limit(314, OperatorLimit.View, 1) == false) return;
            GetDlyMemo action = new GetDlyMemo();
            // Eight voucher-type filters carry over from PageParams with -1 as the default; base
            // ids default to "00000", and ztypeid and ktypeid2 are fixed at "00000".
            IHashObject ho = new HashObject 
            {
                {"firstVchType", PageParams.GetValue<int>("firstVchType",-1)},
                {"secondVchType", PageParams.GetValue<int>("secondVchType",-1)},
                {"thirdVchType", PageParams.GetValue<int>("thirdVchType",-1)},
                {"fourthVchType", PageParams.GetValue<int>("fourthVchType",-1)},
                {"fifthVchType", PageParams.GetValue<int>("fifthVchType", -1)},
                {"sixVchType", PageParams.GetValue<int>("sixVchType",-1)},
                {"sevenVchType", PageParams.GetValue<int>("sevenVchType",-1)},
                {"eightVchType", PageParams.GetValue<int>("eightVchType",-1)},
                {"vchtype","0"},
                {"atypeid","0000400001"},
                {"ptypeid",data["ptypeid"]},
                {"pfullname",AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname")},
                {"btypeid",PageParams.GetValue<string>("btypeid","00000")},
                {"etypeid",PageParams.GetValue<string>("etypeid","00000")},
                {"ktypeid",PageParams.GetValue<string>("ktypeid","00000")},
                {"kwtypeid",PageParams.GetValue<string>("kwtypeid","00000")},
                {"dtypeid",PageParams.GetValue<string>("dtypeid","00000")},
                {"pptypeid",PageParams.GetValue<string>("pptypeid","00000")},
                {"begindate",PageParams.GetValue<string>("begindate")},{"enddate",PageParams.GetValue<string>("enddate")},
                {"ztypeid","00000"},
                {"ktypeid2","00000"},
                {"sltypeid",data.GetValue<string>("sltypeid","")}
            };
            // Sales mode overrides mode, atypeid and Period on top of the defaults set above.
            if (!isBuyMode)
            {
                ho.SetValue("mode", "S");
                ho.SetValue("atypeid", "0000300001");
                ho.SetValue("Period", "2");
            }
            ho.SetValue("operator", UserInfo.UserID);
            ho.SetValue("typeMode", PageParams.GetValue<TypeMode>("typeMode"));
            ho.CopyTo(action.PageParams);
            List<InputUnit> lable = new List<InputUnit>();
            // The detail page gets Append date mode and just two labels: search date and the
            // null-id full name.
            action.PageParams["datemode"] = InputDataMode.Append;
            lable.Add(InputUnit.LableSearchDate);
            lable.Add(InputUnit.NullId_Fullname);
            action.PageParams["lable"] = lable;
            action.ExecuteMDI();
        }

        #region BeforeBind函数内部处理使用的函数
        /// <summary>
        /// Without view right 403, purchase mode masks its price and amount columns, while sales
        /// mode masks only cost and profit.
        /// </summary>
        private void CheckLimit()
        {
            if (LimitUtils.Limit(403, OperatorLimit.View, 0) == false)
            {
                if (isBuyMode)
                {
                    ReportCommon.ReplaceToMack(MainForm.Grid, new[] { 
                        "inprice", "total", "intotal", "buyprice", "price", "discount", "discountPrice", "discounttotal", "taxprice", "tax_total", "taxtotal", "feetotal" });
                }
                else
                {
                    ReportCommon.ReplaceToMack(MainForm.Grid, new[] { 
                        "costprice", "costtotal", "grossprofit", "grossprofitrate" });
                }
            }
            // Sales mode also checks right 846; without it a wider set of amount, price, profit
            // and share columns is masked. With both rights missing, both masks apply.
            if (isBuyMode == false && LimitUtils.Limit(846, OperatorLimit.View, 0) == false)
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new[]{
                    "retailtotal", "total", "buyprice", "price", "discount", "discountPrice", "discounttotal", "taxprice", "tax_total", "taxtotal", "afteryhtotal",
                    "grossprofit", "grossprofitrate", "proportion", "profitsproportion"});
            }
        }
        #endregion

        /// <summary>
        /// The tree board is shown unless treeOrList is present and equals List; a missing key
        /// means tree layout.
        /// </summary>
        public override void IsShowTree()
        {
            bool listcode = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List ? true : false;
            ReportCommon.IsShowBoard(MainForm, !listcode);
        }
        #endregion

        #region 初化页面中用的函数
        /// <summary>
        /// Builds the page UI once. The title comes from mode and layout, and tree layout alone
        /// gets the buy-type and filter controls, the query and list buttons, and the goods tree
        /// wiring.
        /// </summary>
        protected override void InitPage()
        {
            bool listcode = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List ? true : false;
            this.Form.Title = isBuyMode ? (listcode ? "商品进货排行榜列表" : "商品进货排行榜") : (listcode ? "商品销售排行榜列表" : "商品销售排行榜");
            MainForm.PageTitle.Text = Form.Title;
            if (!listcode)
            {
                ReportCommon.GetBuyType(MainForm, isBuyMode);
                ReportCommon.GetFilter(MainForm);
                GraspButton cbt = new GraspButton { Text = "查询条件", Name = "ConditionQuery" };
                cbt.Click += this.DoConditionQuery;
                this.MainForm.Controls.Add(cbt);
                this.MainForm.BottomLeft.Items.Add(cbt);
            }
            // The detail-ledger button is added in both layouts.
            GraspButton xzmt = new GraspButton { Text = "明细账本", Name = "Detail" };
            xzmt.Click += this.DoDetail;
            this.MainForm.Controls.Add(xzmt);
            this.MainForm.BottomLeft.Items.Add(xzmt);
            ReportCommon.GetPUserCode(MainForm);
            if (!listcode)
            {
                GraspButton xzmt1 = new GraspButton { Text = "列表", Name = "ShowList" };
                xzmt1.Click += this.DoShowList;
                this.MainForm.Controls.Add(xzmt1);
                this.MainForm.BottomLeft.Items.Add(xzmt1);
                // The tree view and grid are tied by ptypeid: the tree browses "ptype" and the
                // grid takes ptypeid as its parent id and type id field.
                this.MainForm.BaseInfoTreeView.TypeName = "ptype";
                this.MainForm.Grid.ParentIdParam = "ptypeid";
                this.MainForm.Grid.TypeIdField = "ptypeid";
                ReportCommon.ForBack(MainForm, false);
            }
            // The info labels are created only for non-menu-call pages; UpdateLable finds them by
            // these Name values, so the names must stay in step.
            if (!isMenuCall)
            {
                TextLabel tl = new TextLabel() { Text = "", Label = "查询时间:", Width = 180, Name = "TLable" };
                this.MainForm.Controls.Add(tl);
                this.MainForm.SecondLeft.Items.Add(tl);
                TextLabel tl1 = new TextLabel() { Text = "", Label = "往来单位:", Width = 90, Name = "BLable" };
                this.MainForm.Controls.Add(tl1);
                this.MainForm.ThirdLeft.Items.Add(tl1);
                TextLabel tl2 = new TextLabel() { Text = "", Label = "内部职员:", Width = 90, Name = "ELable" };
                this.MainForm.Controls.Add(tl2);
                this.MainForm.ThirdLeft.Items.Add(tl2);
                TextLabel tl3 = new TextLabel() { Text = "", Label = "部门:", Width = 90, Name = "DLable" };
                this.MainForm.Controls.Add(tl3);
                this.MainForm.ThirdLeft.Items.Add(tl3);
                TextLabel tl4 = new TextLabel() { Text = "", Label = "仓库:", Width = 90, Name = "KLable" };
                this.MainForm.Controls.Add(tl4);
                this.MainForm.ThirdLeft.Items.Add(tl4);
                TextLabel tl5 = new TextLabel() { Text = "", Label = "商品:", Width = 90, Name = "PLable" };
                this.MainForm.Controls.Add(tl5);
                this.MainForm.ThirdLeft.Items.Add(tl5);
                TextLabel tl6 = new TextLabel { Text = "", Label = "品牌:", Width = 90, Name = "PPLable" };
                this.MainForm.Controls.Add(tl6);
                this.MainForm.ThirdLeft.Items.Add(tl6);
            }
            // Grid and load handlers are attached last, after the controls they touch exist.
            this.MainForm.Grid.RowDoubleClick += this.DoGridDoubleClick;
            this.MainForm.Grid.BeforeDataBind += this.DoBeforeBind;
            this.MainForm.Loaded += this.DoLoaded;
        }
        /// <summary>
        /// Fills the info labels from the current PageParams; it needs the labels InitPage creates
        /// for non-menu-call pages.
        /// </summary>
        private void UpdateLable()
        {


            // Missing ids default to empty, except pptypeid, which defaults to "00000".
            string btyepid = PageParams.GetValue<string>("btypeid", string.Empty);
            string ptyepid = PageParams.GetValue<string>("ptypeid", string.Empty);
            string etyepid = PageParams.GetValue<string>("etypeid", string.Empty);
            string dtyepid = PageParams.GetValue<string>("dtypeid", string.Empty);
            string ktyepid = PageParams.GetValue<string>("ktypeid", string.Empty);
            string pptypeid = PageParams.GetValue<string>("pptypeid", "00000");
            // Staff and brand show fixed "all" texts for "00000" without a cache lookup; staff
            // also treats empty that way.
            string efullname = (etyepid == "00000" || etyepid == "") ? "全部职员" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etyepid, "efullname").ToString();
            string ppfullname = pptypeid == "00000" ? "全部品牌" : AppUtilsClient.GetBaseInfoCacheKeyValue("pptype", pptypeid, "ppfullname").ToString();

            // For unit, goods, department and warehouse, an empty id is replaced by "00000" before
            // the cache lookup, so the cache supplies the text for that id.
            this.MainForm.FindControl<TextLabel>("BLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btyepid == "" ? "00000" : btyepid, "bfullname").ToString();
            this.MainForm.FindControl<TextLabel>("PLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptyepid == "" ? "00000" : ptyepid, "pfullname").ToString();
            this.MainForm.FindControl<TextLabel>("ELable").Text = efullname;
            this.MainForm.FindControl<TextLabel>("DLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtyepid == "" ? "00000" : dtyepid, "dfullname").ToString();
            this.MainForm.FindControl<TextLabel>("KLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktyepid == "" ? "00000" : ktyepid, "kfullname").ToString();
            this.MainForm.FindControl<TextLabel>("PPLable").Text = ppfullname;
            // The period label reads as begindate 至 enddate, e.g. "2020-01-01 至 2020-01-31".
            this.MainForm.FindControl<TextLabel>("TLable").Text = PageParams.GetValue<string>("begindate") +" 至 "+ PageParams.GetValue<string>("enddate");

        }
        #endregion 
    }
}
