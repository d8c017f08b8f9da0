/*
 * Shows goods-purchase statistics in a grid and lets the user drill into them. AppendGridColumns
 * builds three column groups: purchases (DataField "buy"), purchase returns ("buyBack") and net
 * purchases ("factbuy", purchase minus return), plus a return-rate column. InitPage decides
 * between tree mode and list mode from the "treeOrList" page parameter, creates the matching
 * drop-downs and buttons, and wires the grid events. PageParams is the shared state: handlers
 * write the filter, template index, unit-quantity mode and query conditions into it, then reload
 * the current grid page with it and restore the selected row. ConfigChange, called at the end of
 * InitPage, reads the "quickConfigFilter" drop-down and the column groups by DataField, so it
 * needs both to exist in the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClientScheme.Input;

using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaClientScheme;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 进货、退货、实际进货的单据都从数据库来的
    /// </summary>
    public class GoodsBuyStat : ReportPage<GoodsBuyStatServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Returns the form title, which InitPage sets to one of two captions depending on tree or
        /// list mode, so the two modes resolve to different help names.
        /// </summary>
        public override string HelpFileName()
        {
            return Form.Title;
        }

        /// <summary>
        /// Returns 201, the same value used as the grid ConfigID in tree mode.
        /// </summary>
        public override int Limit()
        {
            return 201;
        }
        #region 绑定表格列
        /// <summary>
        /// Builds the top-level column list: the counterpart user code, the goods column, the three
        /// grouped parents with their children, the return rate and the sonnum column. The
        /// DataFields "buy", "buyBack", "factbuy", "thl", "sideqty", "backsideqty" and
        /// "factsideqty" are looked up by name in the template handlers, and "sonnum" is read from
        /// selected rows by the drill-down handlers. Renaming any of them breaks those lookups.
        /// </summary>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // ConfigID is 313 only when the "treeOrList" key exists and equals List. A missing key
            // or Tree gives 201.
            MainForm.Grid.ConfigID = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List ? 313 : 201;
            IList<Galbenia.Windows.Controls.Column> list = new List<Galbenia.Windows.Controls.Column>();

            //商品编号
            var pusercodeColumn = HHColumn.TextColumn("对方商品编号", "pusercode", false);
            // The user cannot hide this column. DoLoaded applies the same rule to the goods
            // column's "ptypeid_pusercode" sub-column once the grid has loaded.
            pusercodeColumn.AllowHide = false;
            list.Add(pusercodeColumn);
            // The first argument lists the goods fields shown by this column. Rows are identified
            // by "ptypeid", which every drill-down handler reads from the selected row.
            list.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true));

            //进货--start
            Galbenia.Windows.Controls.Column inputColumn = new Galbenia.Windows.Controls.Column { Caption = "进货", DataField = "buy" };
            Galbenia.Windows.Controls.Column inputChild = HHColumn.QtyColumn("数量", "qty", true, true);
            inputColumn.Children.Add(inputChild);
            inputChild = HHColumn.TextColumn("辅助数量", "unitqty");
            inputColumn.Children.Add(inputChild);

            // Which extra quantity column exists depends on TraDevVersion. Version 2 adds the
            // total-piece count and version 1 adds the side-unit quantity; any other value adds
            // neither. Inside each block the repeated condition passed as the third argument is
            // always true.
            if (SysData.TraDevVersion == 2)
            {
                //总件数
                inputColumn.Children.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
            }

            if (SysData.TraDevVersion == 1)
            {
                inputColumn.Children.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
            }

            if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
            {
                inputChild = HHColumn.ExpressionNumberColumn("均价", "buyprice", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
                inputColumn.Children.Add(inputChild);
                inputChild = HHColumn.TotalColumn("折后金额", "total");
                inputColumn.Children.Add(inputChild);
            }
            else
            {
                inputChild = HHColumn.ExpressionNumberColumn("均价", "inprice", "discounttotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
                inputColumn.Children.Add(inputChild);
                inputChild = HHColumn.TotalColumn("折后金额", "discounttotal");
                inputColumn.Children.Add(inputChild);
            }

            // The tax fields come as "TaxTotal" and "Tax_Total". The tax-inclusive unit price is
            // Tax_Total/qty, so 1130 over 50 gives 22.6.
            inputChild = HHColumn.TotalColumn("税额", "TaxTotal");
            inputColumn.Children.Add(inputChild);
            inputChild = HHColumn.ExpressionNumberColumn("含税单价", "taxprice", "Tax_Total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
            inputColumn.Children.Add(inputChild);
            inputChild = HHColumn.TotalColumn("价税合计", "Tax_Total");
            inputColumn.Children.Add(inputChild);
            inputChild = HHColumn.TotalColumn("运费", "FeeTotal");
            inputColumn.Children.Add(inputChild);


            // Both branches compute the inbound unit price as InTotal/qty. They differ only in the
            // DataField the column is bound to: "Inprice" in tree mode and "avgPrice" in list
            // mode.
            if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
            {
                inputChild = HHColumn.ExpressionNumberColumn("入库单价", "Inprice", "InTotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
                inputColumn.Children.Add(inputChild);
            }
            else
            {
                inputChild = HHColumn.ExpressionNumberColumn("入库单价", "avgPrice", "InTotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
                inputColumn.Children.Add(inputChild);
            }
            inputChild = HHColumn.TotalColumn("入库金额", "InTotal");
            inputColumn.Children.Add(inputChild);

            // The gift quantity and the gift retail value close the purchase group. The net group
            // later subtracts their "back" counterparts from them.
            inputChild = HHColumn.QtyColumn("赠品数量", "PresentQty", true, true);
            inputColumn.Children.Add(inputChild);
            inputChild = HHColumn.TotalColumn("赠品零售额", "PresentSale");
            inputColumn.Children.Add(inputChild);
            // The parent is added only after all of its children, so the children travel with it.
            // The template handlers toggle the visibility of these children, not of the parent.
            list.Add(inputColumn);
            //进货--end

            //进货退货
            Galbenia.Windows.Controls.Column inputBackColumn = new Galbenia.Windows.Controls.Column { Caption = "进货退货", DataField = "buyBack" };
            Galbenia.Windows.Controls.Column childInputColumn = HHColumn.QtyColumn("数量", "backqty", true, true);
            inputBackColumn.Children.Add(childInputColumn);

            childInputColumn = HHColumn.TextColumn("辅助数量", "backunitqty");
            inputBackColumn.Children.Add(childInputColumn);

            // The same version rule as in the purchase group picks the return-side piece count or
            // side-unit column.
            if (SysData.TraDevVersion == 2)
            {
                inputBackColumn.Children.Add(HHColumn.QtyColumn("总件数", "backpgholinqty", SysData.TraDevVersion == 2, true));
            }
            if (SysData.TraDevVersion == 1)
            {
                inputBackColumn.Children.Add(HHColumn.QtyColumn("副单位数量", "backsideqty", SysData.TraDevVersion == 1, true));

            }
            // Example: a backtotal of 100 over a backqty of 5 gives a return average price of 20.
            childInputColumn = HHColumn.ExpressionNumberColumn("均价", "backprice", "backtotal/backqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
            inputBackColumn.Children.Add(childInputColumn);
            childInputColumn = HHColumn.TotalColumn("折后金额", "backtotal");
            inputBackColumn.Children.Add(childInputColumn);

            childInputColumn = HHColumn.TotalColumn("税额", "backTaxTotal");
            inputBackColumn.Children.Add(childInputColumn);
            childInputColumn = HHColumn.ExpressionNumberColumn("含税单价", "backtaxprice", "backTax_Total/backqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
            inputBackColumn.Children.Add(childInputColumn);
            childInputColumn = HHColumn.TotalColumn("价税合计", "backTax_Total");
            inputBackColumn.Children.Add(childInputColumn);

            childInputColumn = HHColumn.QtyColumn("赠品数量", "backPresentQty", true, true);
            inputBackColumn.Children.Add(childInputColumn);
            childInputColumn = HHColumn.TotalColumn("赠品零售额", "backPresentSale");
            inputBackColumn.Children.Add(childInputColumn);

            list.Add(inputBackColumn);

            //实际进货
            Galbenia.Windows.Controls.Column factinColumn = new Galbenia.Windows.Controls.Column { Caption = "实际进货", DataField = "factbuy" };
            // Net quantity is derived as qty minus backqty, for example 50 - 5 = 45. Later net
            // expressions divide by "factqty", so they refer to this derived column rather than to
            // a server field.
            Galbenia.Windows.Controls.Column childfactInColumn = HHColumn.ExpressionNumberColumn("数量", "factqty", "qty-backqty", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left);
            factinColumn.Children.Add(childfactInColumn);
            Galbenia.Windows.Controls.Column childInColumn;
            childInColumn = HHColumn.TextColumn("辅助数量", "factunitqty");
            factinColumn.Children.Add(childInColumn);

            // The net piece count and the net side-unit quantity subtract the return column from
            // the purchase column of the same version. They exist only when those two source
            // columns were added above.
            if (SysData.TraDevVersion == 2)
            {
                factinColumn.Children.Add(HHColumn.ExpressionNumberColumn("总件数", "factpgholqty", "pgholinqty-backpgholinqty", DitDefInfo.DitQty, "qty", SysData.TraDevVersion == 2, true, true, HorizontalAlignment.Left));
            }
            if (SysData.TraDevVersion == 1)
            {
                factinColumn.Children.Add(HHColumn.ExpressionNumberColumn("副单位数量", "factsideqty", "sideqty-backsideqty", DitDefInfo.DitQty, "qty", SysData.TraDevVersion == 1, true, true, HorizontalAlignment.Left));
            }

            // The net amount follows the purchase group's mode choice. Tree mode uses
            // total-backtotal and list mode uses discounttotal-backtotal. Example: (1000 - 100) /
            // 45 = 20 for the net average price.
            if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
            {
                childfactInColumn = HHColumn.ExpressionNumberColumn("均价", "factprice", "(total-backtotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
                factinColumn.Children.Add(childfactInColumn);
                childfactInColumn = HHColumn.ExpressionNumberColumn("折后金额", "facttotal", "total-backtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
                factinColumn.Children.Add(childfactInColumn);
            }
            else
            {
                childfactInColumn = HHColumn.ExpressionNumberColumn("均价", "factprice", "(discounttotal-backtotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
                factinColumn.Children.Add(childfactInColumn);
                childfactInColumn = HHColumn.ExpressionNumberColumn("折后金额", "facttotal", "discounttotal-backtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
                factinColumn.Children.Add(childfactInColumn);
            }

            // Net tax and the net tax-inclusive total subtract the return tax figures from the
            // purchase tax figures. The net tax-inclusive unit price divides that difference by
            // factqty.
            childfactInColumn = HHColumn.ExpressionNumberColumn("税额", "factTaxTotal", "taxtotal-backtaxtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            factinColumn.Children.Add(childfactInColumn);
            childfactInColumn = HHColumn.ExpressionNumberColumn("含税单价", "facttaxprice", "(Tax_Total-backTax_Total)/factqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
            factinColumn.Children.Add(childfactInColumn);
            childfactInColumn = HHColumn.ExpressionNumberColumn("价税合计", "factTax_Total", "Tax_Total-backTax_Total", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            factinColumn.Children.Add(childfactInColumn);

            // Freight in the net group is FeeTotal unchanged, because the return group carries no
            // freight to subtract.
            childfactInColumn = HHColumn.ExpressionNumberColumn("运费", "factFeeTotal", "FeeTotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            factinColumn.Children.Add(childfactInColumn);
            // The net inbound amount is InTotal minus backTotal, and the net inbound price divides
            // it by factqty. Example: (900 - 100) / 45 ≈ 17.78.
            childfactInColumn = HHColumn.ExpressionNumberColumn("入库单价", "factinprice", "(InTotal-backTotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left);
            factinColumn.Children.Add(childfactInColumn);
            childfactInColumn = HHColumn.ExpressionNumberColumn("入库金额", "factintotal", "InTotal-backTotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            factinColumn.Children.Add(childfactInColumn);

            // The net gift figures subtract the returned gift quantity and the returned gift
            // retail value.
            childfactInColumn = HHColumn.ExpressionNumberColumn("赠品数量", "factPresentQty", "PresentQty-backPresentQty", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left);
            factinColumn.Children.Add(childfactInColumn);
            childfactInColumn = HHColumn.ExpressionNumberColumn("赠品零售额", "factPresentSale", "PresentSale-backPresentSale", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            factinColumn.Children.Add(childfactInColumn);
            list.Add(factinColumn);

            //退货率=退货/进货
            list.Add(HHColumn.ExpressionNumberColumn("退货率(%)", "thl", "(backqty/qty)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));

            //明细个数
            list.Add(HHColumn.QtyColumn("", "sonnum", false, true));
            return list;
        }
        #endregion

        #region 滤数
        /// <summary>
        /// Runs when the tree-mode "Filter" drop-down changes. It stores the filter and template
        /// indexes in PageParams, reloads the current page with them, reselects the previously
        /// selected row and gives focus back to the Filter drop-down.
        /// </summary>
        void DofilterChange(object sender, EventArgs e)
        {
            int index = this.Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
            // Only the chosen branch of the conditional runs. In list mode the Filter drop-down is
            // never created, so the value stored under "listfilter" by DoShowList is used instead
            // of looking the control up.
            PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? this.Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
            this.PageParams["quickConfigFilter"] = index;

            // The row and page are captured before the refresh so the callback can restore the
            // selection once the page has been reloaded.
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int pageIndex = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }

        #endregion

        #region 条件改变
        /// <summary>
        /// Runs when the "表格模板选择" drop-down changes. The index follows the item order added in
        /// InitPage: 0 shows all three groups, 1 purchases only, 2 returns only and 3 net only.
        /// After applying visibility it stores the filter state, reloads the current page and
        /// updates the quantity right-click menu. ConfigChange repeats the same visibility logic
        /// without the reload.
        /// </summary>
        void DoQuckConfigChange(object sender, EventArgs e)
        {
            #region 显示列
            int index = this.Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
            // FindColumn here uses the parent DataFields set in AppendGridColumns, and Children is
            // taken from the result without a null check.
            IList<Galbenia.Windows.Controls.Column> inputColumn = MainForm.Grid.FindColumn("buy").Children;
            IList<Galbenia.Windows.Controls.Column> backInColumn = MainForm.Grid.FindColumn("buyBack").Children;
            IList<Galbenia.Windows.Controls.Column> factInColumn = MainForm.Grid.FindColumn("factbuy").Children;
            switch (index)
            {
                case 0:
                    foreach (Galbenia.Windows.Controls.Column child in inputColumn)
                    {
                        child.IsVisible = true;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in backInColumn)
                    {
                        child.IsVisible = true;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in factInColumn)
                    {
                        child.IsVisible = true;
                    }
                    // The "MonComp" button is created only in tree mode, so the lookup is skipped
                    // in list mode. The button is enabled only for the templates that show the net
                    // group (0 and 3).
                    if (PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = true;
                    // The return-rate column is visible with the templates that show returns (0
                    // and 2) and hidden with 1 and 3.
                    MainForm.Grid.FindColumn("thl").IsVisible = true;
                    break;
                case 1:
                    foreach (Galbenia.Windows.Controls.Column child in inputColumn)
                    {
                        child.IsVisible = true;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in backInColumn)
                    {
                        child.IsVisible = false;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in factInColumn)
                    {
                        child.IsVisible = false;
                    }
                    if (PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = false;
                    MainForm.Grid.FindColumn("thl").IsVisible = false;
                    break;
                case 2:
                    foreach (Galbenia.Windows.Controls.Column child in inputColumn)
                    {
                        child.IsVisible = false;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in backInColumn)
                    {
                        child.IsVisible = true;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in factInColumn)
                    {
                        child.IsVisible = false;
                    }
                    if (PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = false;
                    MainForm.Grid.FindColumn("thl").IsVisible = true;
                    break;
                case 3:
                    foreach (Galbenia.Windows.Controls.Column child in inputColumn)
                    {
                        child.IsVisible = false;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in backInColumn)
                    {
                        child.IsVisible = false;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in factInColumn)
                    {
                        child.IsVisible = true;
                    }
                    if (PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = true;
                    MainForm.Grid.FindColumn("thl").IsVisible = false;
                    break;

                // Any other index leaves every visibility setting as it was.
                default:
                    break;
            }
            //副单位数量列
            if (SysData.TraDevVersion != 1)
            {
                Galbenia.Windows.Controls.Column sideColumn = MainForm.Grid.FindColumn("sideqty");
                if (sideColumn != null)
                {
                    sideColumn.IsVisible = false;
                }
                Galbenia.Windows.Controls.Column backsideColumn = MainForm.Grid.FindColumn("backsideqty");
                if (backsideColumn != null)
                {
                    backsideColumn.IsVisible = false;
                }
                Galbenia.Windows.Controls.Column factsideColumn = MainForm.Grid.FindColumn("factsideqty");
                if (factsideColumn != null)
                {
                    factsideColumn.IsVisible = false;
                }
            }
            #endregion

            // This is the same filter rule as in DofilterChange: the Filter index in tree mode,
            // the "listfilter" value in list mode.
            this.PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? this.Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
            this.PageParams["quickConfigFilter"] = index;

            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int pageIndex = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("quickConfigFilter").Focus();
            });

            //使数量的右键菜单在不用模式中显示的内容不一样--转换单位时
            CarpaClient.Common.ReportCommon.PBHideRightClick(MainForm.Grid, index);
        }
        #endregion

        #region 查询条件

        /// <summary>
        /// Applies the current template's column visibility and the right-click menu without
        /// touching PageParams or reloading. InitPage calls it last, so a template index passed in
        /// through "quickConfigFilter" (as DoShowList does) takes effect when the page opens.
        /// </summary>
        private void ConfigChange()
        {
            #region 显示列
            int index = this.Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
            IList<Galbenia.Windows.Controls.Column> inputColumn = MainForm.Grid.FindColumn("buy").Children;
            IList<Galbenia.Windows.Controls.Column> backInColumn = MainForm.Grid.FindColumn("buyBack").Children;
            IList<Galbenia.Windows.Controls.Column> factInColumn = MainForm.Grid.FindColumn("factbuy").Children;
            switch (index)
            {
                case 0:
                    foreach (Galbenia.Windows.Controls.Column child in inputColumn)
                    {
                        child.IsVisible = true;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in backInColumn)
                    {
                        child.IsVisible = true;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in factInColumn)
                    {
                        child.IsVisible = true;
                    }
                    if (PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = true;
                    MainForm.Grid.FindColumn("thl").IsVisible = true;
                    break;
                case 1:
                    foreach (Galbenia.Windows.Controls.Column child in inputColumn)
                    {
                        child.IsVisible = true;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in backInColumn)
                    {
                        child.IsVisible = false;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in factInColumn)
                    {
                        child.IsVisible = false;
                    }
                    if (PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = false;
                    MainForm.Grid.FindColumn("thl").IsVisible = false;
                    break;
                case 2:
                    foreach (Galbenia.Windows.Controls.Column child in inputColumn)
                    {
                        child.IsVisible = false;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in backInColumn)
                    {
                        child.IsVisible = true;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in factInColumn)
                    {
                        child.IsVisible = false;
                    }
                    if (PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = false;
                    MainForm.Grid.FindColumn("thl").IsVisible = true;
                    break;
                case 3:
                    foreach (Galbenia.Windows.Controls.Column child in inputColumn)
                    {
                        child.IsVisible = false;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in backInColumn)
                    {
                        child.IsVisible = false;
                    }
                    foreach (Galbenia.Windows.Controls.Column child in factInColumn)
                    {
                        child.IsVisible = true;
                    }
                    if (PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List)
                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = true;
                    MainForm.Grid.FindColumn("thl").IsVisible = false;
                    break;

                default:
                    break;
            }
            //副单位数量列
            if (SysData.TraDevVersion != 1)
            {
                Galbenia.Windows.Controls.Column sideColumn = MainForm.Grid.FindColumn("sideqty");
                if (sideColumn != null)
                {
                    sideColumn.IsVisible = false;
                }
                Galbenia.Windows.Controls.Column backsideColumn = MainForm.Grid.FindColumn("backsideqty");
                if (backsideColumn != null)
                {
                    backsideColumn.IsVisible = false;
                }
                Galbenia.Windows.Controls.Column factsideColumn = MainForm.Grid.FindColumn("factsideqty");
                if (factsideColumn != null)
                {
                    factsideColumn.IsVisible = false;
                }
            }
            #endregion

            CarpaClient.Common.ReportCommon.PBHideRightClick(MainForm.Grid, index);
        }
        #endregion

        #region 查询
        /// <summary>
        /// Opens the query-condition dialog modally. It is set up for a begin-to-end date range,
        /// the storage bill mode, and the buy-type, department, storehouse and operator selectors,
        /// with matching labels. On OK it applies the result to the report.
        /// </summary>
        void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            #region InputMode赋值
            var inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.BeginEndDate;

            inputMode.Units.Add(InputUnit.BuyType);
            inputMode.Units.Add(InputUnit.Dept);
            inputMode.Units.Add(InputUnit.Storehouse);
            inputMode.Units.Add(InputUnit.Operator);

            inputMode.BillMode = InputBillMode.StorageBill;
            inputMode.Lable.Add(InputUnit.TimeStart);
            inputMode.Lable.Add(InputUnit.BuyType);
            inputMode.Lable.Add(InputUnit.Dept);
            inputMode.Lable.Add(InputUnit.Storehouse);
            inputMode.Lable.Add(InputUnit.Operator);

            action.PageParams["mode"] = inputMode;
            #endregion
            // The Ok handler is attached before ExecuteModal, so it is in place when the dialog
            // closes.
            action.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
            {
                IHashObject queryParam = action.result;
                // The dialog result is merged into PageParams. Later reloads and drill-downs read
                // their conditions from there: dates, ids and voucher types.
                queryParam.CopyTo(PageParams);

                //表格刷新
                CarpaClient.Common.ReportCommon.RefreshTree(this.MainForm, true, "", "");
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int pageIndex = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
                //单据控件刷新
                MainAction.UpdateLable(queryParam);
            });
            action.ExecuteModal();
        }
        #endregion

        #region 明细账
        /// <summary>
        /// Opens the detail ledger for the goods in the given row. The parameters come from the
        /// current conditions in PageParams, the row's ptypeid and sltypeid, the current template
        /// index and fixed values. The ledger opens as an MDI page with a date-range mode and its
        /// own labels.
        /// </summary>
        private void GetBuyMemoB(IHashObject data)
        {
            GetDlyMemo action = new GetDlyMemo();
            IHashObject setparams = new HashObject();
            // Each voucher-type key falls back to -1 when it is absent from PageParams.
            setparams["firstVchType"] = PageParams.GetValue("firstVchType", -1);
            setparams["secondVchType"] = PageParams.GetValue("secondVchType", -1);
            setparams["thirdVchType"] = PageParams.GetValue("thirdVchType", -1);
            setparams["fourthVchType"] = PageParams.GetValue("fourthVchType", -1);
            setparams["fifthVchType"] = PageParams.GetValue("fifthVchType", -1);
            setparams["sixVchType"] = PageParams.GetValue("sixVchType", -1);
            setparams["sevenVchType"] = PageParams.GetValue("sevenVchType", -1);
            setparams["quickconfigfilter"] = this.Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;

            setparams["mode"] = "I";//进货结算或进货退货结算
            setparams["vchtype"] = "0";
            // This fixed atypeid is also sent by DoMonthComp.
            setparams["atypeid"] = "0000300001";
            setparams["ptypeid"] = data.GetValue<string>("ptypeid");
            // The goods name comes from the base-info cache for "ptype" keyed by the row's
            // ptypeid, not from the row itself.
            setparams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
            setparams["btypeid"] = PageParams.GetValue<string>("btypeid");
            setparams["etypeid"] = PageParams.GetValue<string>("etypeid");
            setparams["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            // Only kwtypeid and the row's sltypeid have an empty-string default. The other ids are
            // read without a default.
            setparams["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", string.Empty);
            setparams["dtypeid"] = PageParams.GetValue<string>("dtypeid");
            setparams["begindate"] = PageParams.GetValue<string>("begindate");
            setparams["enddate"] = PageParams.GetValue<string>("enddate");
            setparams["ztypeid"] = "00000";//结账专用,永远为最大值
            setparams["typeMode"] = PageParams.GetValue<TypeMode>("typeMode");
            setparams["ktypeid2"] = "00000";
            setparams["operator"] = UserInfo.UserID;
            setparams["sltypeid"] = data.GetValue<string>("sltypeid", "");

            // The collected parameters are copied into the ledger action's PageParams before the
            // date mode and labels are added alongside them.
            setparams.CopyTo(action.PageParams);
            action.PageParams["datemode"] = InputDataMode.BeginEndDate;
            List<InputUnit> lable = new List<InputUnit>();
            lable.Add(InputUnit.TimeStart);
            lable.Add(InputUnit.BuyType);
            action.PageParams["lable"] = lable;
            action.ExecuteMDI();
        }

        /// <summary>
        /// Requires a selected grid row and then checks query permission 314, reporting an error
        /// through UIUtils.CheckError when it is missing. Only then is the selected row passed to
        /// GetBuyMemoB.
        /// </summary>
        void DoDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            UIUtils.CheckError(!LimitUtils.Limit(314, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
            IHashObject data = this.MainForm.Grid.SelectedRowData;

            GetBuyMemoB(data);
        }
        #endregion

        #region 每月比较
        /// <summary>
        /// Compares a goods item month by month. It needs a selected row and query permission 315.
        /// It first asks for a list style, then opens GraphCompareUnit with parameters built from
        /// PageParams.
        /// </summary>
        void DoMonthComp(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            // This repeats the selected-row check on the control named "Grid" before the
            // permission check.
            if (this.MainForm.FindControl<XWGrid>("Grid").SelectedRowData == null)
                return;
            UIUtils.CheckError(!LimitUtils.Limit(315, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));

            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            action.PageParams["param"] = PageParams;
            action.PageParams["ptypeid"] = data.GetValue<string>("ptypeid");
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");

            action.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
            {
                // List style 0 compares the scope in PageParams' "ptypeid". Any other choice
                // compares the selected row's goods, which was stored in the dialog's PageParams.
                int index = action.Form.ListStyle.SelectedIndex;
                GraphCompareUnit unit = new GraphCompareUnit();
                IHashObject data1 = new HashObject();
                data1["cmode"] = "B";
                data1["atypeid"] = "0000300001";
                data1["ptypeid"] = index == 0 ? PageParams.GetValue<string>("ptypeid") : action.PageParams["ptypeid"];
                data1["btypeid"] = PageParams.GetValue<string>("btypeid");
                data1["etypeid"] = PageParams.GetValue<string>("etypeid");
                data1["ktypeid"] = PageParams.GetValue<string>("ktypeid");
                // The first five voucher types are read without a default, while the sixth and
                // seventh default to -1. Posting defaults to 0.
                data1["firstVchType"] = PageParams.GetValue<int>("firstVchType");
                data1["secondVchType"] = PageParams.GetValue<int>("secondVchType");
                data1["thirdVchType"] = PageParams.GetValue<int>("thirdVchType");
                data1["fourthVchType"] = PageParams.GetValue<int>("fourthVchType");
                data1["fifthVchType"] = PageParams.GetValue<int>("fifthVchType");
                data1["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
                data1["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
                data1["isposting"] = PageParams.GetValue<int>("isposting", 0);
                data1["operator"] = UserInfo.UserID;
                unit.PageParams = data1;//每月比较给的参数
                unit.ExecuteMDI();
            });
            action.ExecuteModal();
        }
        #endregion

        #region 价格分析

        /// <summary>
        /// Price analysis is refused for category rows (sonnum &gt; 0) with a message. For a single
        /// goods item it opens the inbound price analysis modally with mode "B", the row's ptypeid
        /// and the current date range.
        /// </summary>
        void DoPriceAnaly(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "类商品不能查询价格分析！");
            InPriceFxUnitAction action = new InPriceFxUnitAction();

            action.PageParams["cmode"] = "B";
            action.PageParams["ptypeid"] = data.GetValue<string>("ptypeid");
            action.PageParams["begindate"] = PageParams.GetValue<string>("begindate");
            action.PageParams["enddate"] = PageParams.GetValue<string>("enddate");
            action.PageParams["operator"] = UserInfo.UserID;
            action.ExecuteModal();
        }
        #endregion

        #region 列表

        /// <summary>
        /// Opens this same report as a new list-mode page. The list-style dialog chooses the scope:
        /// index 0 uses the current tree scope ("serachid"), index 1 uses the selected category
        /// row. The new page inherits every condition plus the current template and filter indexes.
        /// </summary>
        void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = this.MainForm.Grid.SelectedRowData;

            action.PageParams["param"] = PageParams;
            // Here ptypeid is read with the indexer and ToString rather than GetValue, so the row
            // must contain the key.
            action.PageParams["ptypeid"] = data["ptypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");

            action.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
            {
                int index = action.Form.ListStyle.SelectedIndex;
                // Listing the selected row (index 1) is only allowed for categories. For a single
                // goods item the dialog is closed and an error is reported.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                GoodsBuyStat buyStat = new GoodsBuyStat();
                // PageParams is copied first, so the mode keys set after it override any inherited
                // values.
                PageParams.CopyTo(buyStat.PageParams);
                buyStat.PageParams["preecode"] = false;
                buyStat.PageParams["treeOrList"] = TreeOrList.List;
                buyStat.MainAction.isTree = false;
                // Index 0 passes the tree scope id. An empty scope is labelled "全部商品" below
                // instead of being looked up in the cache.
                buyStat.PageParams["ptypeid"] = index == 0 ? PageParams.GetValue<string>("serachid") : data["ptypeid"].ToString();
                if (index == 0)
                {
                    buyStat.PageParams["pfullname"] = PageParams.GetValue<string>("serachid") == string.Empty ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("serachid"), "pfullname");
                }
                else
                {
                    buyStat.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                }
                //下钻传过去之前的条件
                buyStat.PageParams["quickConfigFilter"] = this.Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
                // The tree's Filter index becomes "listfilter" on the new page, where the filter
                // logic reads it because that page has no Filter drop-down.
                buyStat.PageParams["listfilter"] = this.Form.FindControl<DropDownEdit>("Filter").SelectedIndex;
                buyStat.ExecuteMDI();
            });
            action.ExecuteModal();
        }

        #endregion

        #region 表格双击事件
        /// <summary>
        /// Double-clicking opens the detail ledger only for rows whose sonnum is 0 (a missing value
        /// counts as 0). Category rows do nothing.
        /// </summary>
        void DoGridDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data.GetValue<int>("sonnum", 0) == 0)
            {
                DoDetail(sender, e);
            }

        }
        #endregion

        //绑定表格前的操作
        void DoBeforeBind(object sender, EventArgs e)
        {
            //列表模式
            int collumnModeDetail = PageParams.GetValue<int>("PriceValue", -1) == -1 ? 0 : 1;
            //转换辅助数量
            CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(this.MainForm.Grid, "unitqty", "qty", PageParams.GetValue<int>("PriceValue", -1), collumnModeDetail);
            // The same unit-quantity conversion is applied to the return and net groups.
            // PriceValue -1 (also the default when unset) selects detail mode 0, and any other
            // value selects mode 1.
            CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(this.MainForm.Grid, "backunitqty", "backqty", PageParams.GetValue<int>("PriceValue", -1), collumnModeDetail);
            CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(this.MainForm.Grid, "factunitqty", "factqty", PageParams.GetValue<int>("PriceValue", -1), collumnModeDetail);

            //是否取用户编码
            CarpaClient.Common.ReportCommon.IsGetUserCode(MainForm);
        }

        #region 按钮辅助数量
        /// <summary>
        /// Lets the user pick the auxiliary-unit display. It opens the dialog with mode "U" and the
        /// current PriceValue (default -1). On OK it stores the chosen PriceValue in PageParams for
        /// DoBeforeBind, then reloads the current page with the filter state and reselects the row.
        /// </summary>
        void DoUnitQty(object sender, EventArgs e)
        {
            UnitQtyModeAction UnitQtyAction = new UnitQtyModeAction();
            UnitQtyAction.PageParams["cmode"] = "U";
            UnitQtyAction.PageParams["PriceValue"] = PageParams.GetValue<int>("PriceValue", -1);

            UnitQtyAction.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
            {
                PageParams["PriceValue"] = UnitQtyAction.PageParams.GetValue<int>("PriceValue");

                //刷新列表
                int index = this.Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
                // This is the same filter rule as in DofilterChange, repeated so the reload keeps
                // the current filter.
                this.PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? this.Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
                this.PageParams["quickConfigFilter"] = index;

                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int pageIndex = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
            });
            UnitQtyAction.ExecuteModal();
        }
        #endregion

        /// <summary>
        /// Attached only in tree mode, before each data bind. It updates the tree display, then
        /// sets button state from query permissions: 403 controls price analysis, 315 controls
        /// monthly comparison and 314 controls the detail ledger.
        /// </summary>
        void DoBeforDataBind(object sender, EventArgs e)
        {
            IsShowTree();
            // Permission 403 also decides, in DoCostLimit, whether the price and amount fields are
            // masked.
            MainForm.FindControl<GraspButton>("InPriceAnaly").IsVisible = LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query, 0);
            MainForm.FindControl<GraspButton>("MonComp").IsVisible = LimitUtils.Limit(315, CarpaServer.Common.Proxy.OperatorLimit.Query, 0);
            MainForm.FindControl<GraspButton>("Detail").IsEnabled = LimitUtils.Limit(314, CarpaServer.Common.Proxy.OperatorLimit.Query, 0);
        }

        //成本限制
        void DoCostLimit()
        {
            //成本限制
            if (!LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query, 0))
            {
                // Without query permission 403, ReplaceToMack is applied to the listed price and
                // amount fields of all three groups and to the return rate. This runs once, from
                // InitPage.
                CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "buyprice", "Total", "discounttotal", "inprice", "avgprice", "taxTotal", "taxprice", "Tax_Total", "FeeTotal"
                    ,"InTotal","backprice","backtotal","backTaxTotal","backtaxprice","backTax_Total","factprice","factTotal","factinprice","factintotal","factFeeTotal","facttaxTotal"
                    ,"facttaxprice","factTax_Total","thl" });
            }
        }

        #region 树订制
        /// <summary>
        /// Delegates to ReportCommon with "ptypeid" as the tree key. It is called from
        /// DoBeforDataBind.
        /// </summary>
        public override void IsShowTree()
        {
            CarpaClient.Common.ReportCommon.IsTreeHide(MainForm, "ptypeid");
        }
        #endregion

        /// <summary>
        /// After the grid loads, the user-code sub-column generated for the goods column is made
        /// non-hideable. The lookup is null-checked because the column may not exist.
        /// </summary>
        void DoLoaded(object sender, EventArgs e)
        {
            var ptypeid_pusercodeColumn = this.MainForm.Grid.FindColumn("ptypeid_pusercode");
            if (ptypeid_pusercodeColumn != null)
                ptypeid_pusercodeColumn.AllowHide = false;
        }
        /// <summary>
        /// After a grid reset, the template drop-down is set back to index 0 ("显示全部").
        /// </summary>
        void DoAfterReset(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.Form f = (Galbenia.Windows.Controls.Form)(this.MainForm);
            f.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex = 0;
        }
        #region 初始化页面
        protected override void InitPage()
        {
            // Despite its name, istreeOrlist is true in list mode. It is false when the key is
            // missing or set to Tree.
            bool istreeOrlist = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;
            //标题--不取报表名称 否则显示不对
            this.Form.Title = istreeOrlist ? "商品进货统计列表" : "商品进货统计";
            // isTree is the opposite of the list flag. DoShowList also sets it to false directly
            // on the page it opens.
            this.MainAction.isTree = !istreeOrlist;
            //面板控制
            CarpaClient.Common.ReportCommon.IsShowBoard(this.MainForm, !istreeOrlist);
            // The page title and the print report name take the title just chosen, so the two
            // modes print under different names.
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.PrintReport.ReportName = Form.Title;
            //表格模板
            Galbenia.Windows.Controls.DropDownEdit quickfilter = new Galbenia.Windows.Controls.DropDownEdit() { Label = "表格模板选择", Name = "quickConfigFilter", SelectedIndex = PageParams.GetValue<int>("quickConfigFilter", 0), DropDownStyle = DropDownStyle.List };
            //表格模板选择-发生变化时处理
            quickfilter.Change += new EventHandler(DoQuckConfigChange);

            // The order of these four items defines the indexes 0 to 3 that the template switch
            // handles.
            Galbenia.Windows.Controls.ListItem item = new Galbenia.Windows.Controls.ListItem();
            item.Text = "显示全部";
            quickfilter.Items.Add(item);

            Galbenia.Windows.Controls.ListItem item1 = new Galbenia.Windows.Controls.ListItem();
            item1.Text = "只显示进货";
            quickfilter.Items.Add(item1);

            Galbenia.Windows.Controls.ListItem item2 = new Galbenia.Windows.Controls.ListItem();
            item2.Text = "只显示进货退货";
            quickfilter.Items.Add(item2);

            Galbenia.Windows.Controls.ListItem item3 = new Galbenia.Windows.Controls.ListItem();
            item3.Text = "只显示实际进货";
            quickfilter.Items.Add(item3);
            // The drop-down is added to the form's controls, which is how the FindControl lookups
            // for "quickConfigFilter" find it, as well as to the panel.
            this.MainForm.Controls.Add(quickfilter);

            //添加到控制面板中
            this.MainForm.ThirdRight.Items.Add(quickfilter);
            //树模式过滤
            if (!istreeOrlist)
            {
                // In tree mode only, the Filter drop-down offers all, greater than 0 and equal to
                // 0. The handlers store its SelectedIndex, not the item Value, under "filter".
                DropDownEdit Filter = new Galbenia.Windows.Controls.DropDownEdit() { Label = "过滤", Name = "Filter", SelectedIndex = 0 };
                //过滤选择
                Filter.Change += new EventHandler(DofilterChange);
                Filter.DropDownStyle = DropDownStyle.List;
                Galbenia.Windows.Controls.ListItem all = new Galbenia.Windows.Controls.ListItem();
                all.Text = "显示所有";
                all.Value = "0";
                Filter.Items.Add(all);

                Galbenia.Windows.Controls.ListItem item4 = new Galbenia.Windows.Controls.ListItem();
                item4.Text = "显示大于0";
                item4.Value = "1";
                Filter.Items.Add(item4);

                Galbenia.Windows.Controls.ListItem item5 = new Galbenia.Windows.Controls.ListItem();
                item5.Text = "显示等于0";
                item5.Value = "2";
                Filter.Items.Add(item5);

                this.MainForm.Controls.Add(Filter);
                //添加到控制面板中
                this.MainForm.ThirdRight.Items.Add(Filter);

                //加入查询条件按钮
                GraspButton ConditionQuery = new GraspButton { Text = "查询条件", Name = "ConditionQuery" };
                // The query-condition button exists only in tree mode. List pages inherit their
                // conditions from the page that opened them.
                ConditionQuery.Click += new EventHandler(DoConditionQuery);
                this.MainForm.Controls.Add(ConditionQuery);

                this.MainForm.BottomLeft.Items.Add(ConditionQuery);
            }
            //加入明细账按钮
            GraspButton Detail = new GraspButton { Text = "明细账本", Name = "Detail" };
            // The detail ledger button exists in both modes. DoBeforDataBind disables it without
            // permission 314, but only in tree mode.
            Detail.Click += new EventHandler(DoDetail);
            this.MainForm.Controls.Add(Detail);
            this.MainForm.BottomLeft.Items.Add(Detail);
            //取用户编码
            CarpaClient.Common.ReportCommon.GetPUserCode(MainForm);

            //树模式显示
            if (!istreeOrlist)
            {
                // The list, monthly-comparison, price-analysis and unit-quantity buttons are
                // created only in tree mode. Any handler that looks one of them up must guard on
                // the mode, as the template handlers do for "MonComp".
                GraspButton showList = new GraspButton { Text = "列表", Name = "ShowList" };
                showList.Click += new EventHandler(DoShowList);
                this.MainForm.Controls.Add(showList);
                this.MainForm.BottomLeft.Items.Add(showList);
                //每月比较按钮绑定
                GraspButton monthComp = new GraspButton { Text = "每月比较", Name = "MonComp" };
                monthComp.Click += new EventHandler(DoMonthComp); //每月比较
                this.MainForm.Controls.Add(monthComp);
                this.MainForm.BottomLeft.Items.Add(monthComp);

                //价格分析
                GraspButton priceAnaly = new GraspButton() { Text = "价格分析", Name = "InPriceAnaly", };
                priceAnaly.Click += new EventHandler(DoPriceAnaly);
                this.MainForm.Controls.Add(priceAnaly);
                this.MainForm.BottomLeft.Items.Add(priceAnaly);


                //加入取辅助数量的按钮
                Galbenia.Windows.Controls.Button getUnitQty = new Galbenia.Windows.Controls.Button() { Text = "辅助数量", Name = "GetUnitQty" };
                getUnitQty.Click += new EventHandler(DoUnitQty);
                this.MainForm.Controls.Add(getUnitQty);
                this.MainForm.BottomLeft.Items.Add(getUnitQty);

                //加载基础树业务类
                MainForm.BaseInfoTreeView.TypeName = "ptype";//设置为商品基础树
                //应用于树
                this.MainForm.Grid.ParentIdParam = "ptypeid";
                // Both the tree parent parameter and the type-id field use "ptypeid", the same key
                // the drill-down handlers read from selected rows.
                this.MainForm.Grid.TypeIdField = "ptypeid";

                CarpaClient.Common.ReportCommon.ForBack(MainForm, true, "", "");
                // This bind handler is attached only in tree mode, where the three buttons it
                // looks up always exist.
                this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforDataBind);
            }

            //双击表格数据
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);

            //表格
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            // Both modes get row double-click, DoBeforeBind, load and reset handling. After this,
            // DoCostLimit masks restricted fields and ConfigChange applies the initial template.
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
            // The reset handler returns the template drop-down to index 0.
            this.MainForm.Grid.AfterReset += new EventHandler(DoAfterReset);

            //成本控制
            DoCostLimit();
            //条件改变时
            ConfigChange();
        }
        #endregion


    }
}
