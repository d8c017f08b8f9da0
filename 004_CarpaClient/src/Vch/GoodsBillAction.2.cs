using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using CarpaClient.Utils;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// 刷新表体所有的行的【可用库存数】
        /// </summary>
        /// <param name="grid"></param>
        void RefreshAccount(DataGrid grid)
        {
            // Selecting each row in turn before GetColumnAccount ties the query to that row; focus
            // is restored to the form's active control afterwards.
            var gridData = grid.SaveData();
            for (int i = 0; i < gridData.Count; i++)
            {
                var row = (IHashObject)gridData[i];
                grid.SetSelectedRowIndex(i, false);
                GetColumnAccount(grid, row, "");
            }
            grid.Form.FocusActiveControl();
        }

        /// <summary>
        /// Sends one stock query for every row in a single call and, in the callback, replaces the
        /// grid data with the result and applies the configured shortage handling; it does nothing
        /// when there is no accountqty column or the grid is read-only.
        /// </summary>
        void RefreshAccountAll(DataGrid grid)
        {
            var gridData = grid.SaveData();
            if (grid.FindColumn("accountqty") == null || grid.IsReadOnly)
            {
                return;
            }
            var pars = new HashObjectList();
            for (int i = 0; i < gridData.Count; i++)
            {
                var row = (IHashObject)gridData[i];
                var par = new HashObject
                {
                    {"PTypeID", row.GetValue<string>("typeid", string.Empty)},
                    {"KTypeID", row.GetValue<string>("ktypeid", string.Empty)},
                    {"GoodsNumber", row.GetValue<string>("goodsnumber", string.Empty)},
                    {"ItemID", row.GetValue<string>("itemid", "0")},
                    {"producedate", row.GetValue<string>("producedate", string.Empty)},
                    {"validdate", row.GetValue<string>("validdate", string.Empty)}
                };
                if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null)
                {
                    // The cargo id is taken from cargoid first, then outcargoid, and defaults to
                    // 0.
                    par.Add("CargoID", row.ContainsKey("cargoid") ? row["cargoid"] : (row.ContainsKey("outcargoid") ? row["outcargoid"] : 0));
                }
                // Under FIFO or page-FIFO costing, the batch cost price is passed so that stock
                // can be matched per cost layer; goodsnumberprice is preferred over
                // goodscostprice.
                if ((SysData.Costing == (int)Costing.Fifo || SysData.Costing == (int)Costing.Pagefifo) && !Pack.BillTypeEdit.Value.ToString().CheckExists("34,144,301"))
                {
                    par.Add("goodscostprice", row.GetValue<string>("goodsnumberprice", string.Empty) != string.Empty ? row.GetValue<string>("goodsnumberprice") : (row.GetValue<string>("goodscostprice", string.Empty) != string.Empty ? row.GetValue<string>("goodscostprice") : string.Empty));
                }

                // A throwaway CheckBox stands in when the form has no IfWx control, so the check
                // below reads that new box's Value instead of dereferencing null.
                CheckBox ifWx = pack.Form.FindControl<CheckBox>("IfWx") ?? new CheckBox();
                if ((bool)ifWx.Value)
                {
                    par.Add("ifwx", 1);
                    // For these cases the cargo id is forced to 0 even if it was never added
                    // above, because the indexer creates the key.
                    par["CargoID"] = 0;
                }

                if (Pack.BillTypeEdit.Value.ToString().CheckExists("145,146,141,142"))
                {
                    par.Add("ifcommission", 1);
                    par["CargoID"] = 0;
                }
                // Unit-related query fields are filled from the row after the base keys are set.
                ClientBillUtils.GetStockQtyUnitIdParam(par, row);
                par["isSelectedGoodsNo"] = row.GetValue<string>("isSelectedGoodsNo", "0");
                pars.Add(par);
            }
            Service.GetGoodsStocksQTYAll(pars, (sender, e) =>
            {
                // The grid's pending edits are saved before DataSource is replaced with the
                // service result, which carries the refreshed stock per row.
                grid.SaveData();

                var list = (IList)e.Value;
                grid.DataSource = list;

                // iskc decides whether the stock checks below run at all; when it is false, every
                // row's shortage message is cleared or skipped.
                bool iskc = KC(Convert.ToInt32(Pack.BillType), grid);

                // When StockCheckPurchase is on, this path takes over from the bill-rule check
                // below; AfterRefreshAllGoodsStocks runs only if no row was found short.
                if (UserConfig.StockCheckPurchase == 1)
                {

                    bool IsTrue = AppUtils.CheckExists(Convert.ToInt32(Pack.BillType).ToString(), Pack.GetBillSetValue("StockCheckPurchase"));
                    if (IsTrue)
                    {
                        bool j = true;
                        for (int i = 0; i < grid.RowCount; i++)
                        {
                            var row = grid.FindRowData(i);
                            Logger.Debug("row(GetGoodsStocksQTY)+++++++++++++" + row.JsonSerialize());
                            if (!iskc)
                            {
                                grid.HideMessage();
                            }
                            else if (InnerForm.BillType == BillType.PurchaseSaleExpress)
                            {
                                // On express purchase-sale bills, each row's available stock is
                                // compared with the absolute quantity of every row holding the
                                // same goods, so negative quantities are checked by their size.
                                for (var ii = 0; ii < grid.RowCount; ii++)
                                {
                                    if (grid.FindRowData(ii)["quantity"] != null && grid.FindRowData(ii)["quantity"].ToString() != "")
                                    {
                                        var quantity = Math.Abs(Convert.ToDecimal(grid.FindRowData(ii)["quantity"]));
                                        if ((row.GetValue<string>("typeid", "") == grid.FindRowData(ii)["typeid"].ToString()) && row.GetValue<decimal>("ustockqty", new decimal(0)) < quantity)
                                        {
                                            j = false;
                                        }
                                    }
                                }
                            }
                            else if (row.GetValue<decimal>("ustockqty", new decimal(0)) < 0)
                            {
                                // The last argument turns the formatted stock text into an int, so
                                // a fractional quantity depends on how Convert.ToInt32 parses text
                                // like "-1.50000".
                                grid.ShowMessage(row.GetValue<int>("irowid"), GoodsField.MQty, "当前数量-商品:" + row.GetValue<string>("typename", "") + "库存数量不足!" + row.GetValue<decimal>("ustockqty", new decimal(0)).ToString("0.00000"), MessageIcon.Information, Convert.ToInt32(row.GetValue<decimal>("ustockqty", new decimal(0)).ToString("0.00000")));
                                j = false;
                            }
                        }
                        if (j)
                        {
                            AfterRefreshAllGoodsStocks();
                        }
                    }
                }
                else if ((pack.BillRule.CheckStockQty <= 1 || pack.BillRule.CheckStockQty == 3) && iskc)
                {
                    bool hasEmpty = false;
                    bool hasNotChecked = false;
                    bool isErrored = false;
                    string errorMsg = "";
                    int isChecked = ((NSBillRule)pack.BillRule).CheckStockQty;
                    Logger.Debug("isChecked:" + isChecked);
                    bool isCanTranlate = (SysData.Costing == (int)Costing.Fifo || SysData.Costing == (int)Costing.Pagefifo) && Pack.UserConfig.stockqty == 0;
                    for (var i = 0; i < grid.RowCount; i++)
                    {
                        var row = grid.FindRowData(i);
                        var typeID = row.GetValue<int>("typeid", 0);
                        Logger.Debug("row+：" + row);
                        if (iskc)
                        {
                            var isFit = Pack.BillType == BillType.PurchaseSaleExpress ? false : Pack.UserConfig.stockqty == 0;
                            if (row.Contains(GoodsField.UStockQty) && row[GoodsField.UStockQty] != null)
                            {
                                var stockQty = row.GetValue<decimal>(GoodsField.UStockQty, new decimal(0));
                                // CompareTo(1) gives 0 when the setting equals 1, 1 when it is
                                // above 1, and -1 when it is below 1; these three results choose
                                // the branches below.
                                int compareResultIndex = Pack.UserConfig.stockqty.CompareTo(1);
                                // A row is flagged when the stock-quantity setting equals 1 and
                                // this row is negative or an earlier row already failed, or
                                // unconditionally when the check rule is 3; the first such row
                                // ends the callback early.
                                if ((compareResultIndex == 0 && (stockQty < 0 || isErrored)) || isChecked == 3)
                                {
                                    grid.ShowMessage(
                                        row.GetValue<int>(GoodsField.IrowID),
                                        GoodsField.MQty,
                                        "当前数量-商品:" + row.GetValue<string>("typename", "") + "库存数量不足!" +
                                        stockQty.ToString("0.00000"),
                                        MessageIcon.Information,
                                        stockQty.ToString("0.00000").ToInt()
                                        );
                                    isErrored = true;
                                    errorMsg += "【" + row.GetValue<string>("typename", "") + "】、";
                                    var rowIndex = row.GetValue<int>(GoodsField.IrowIndex);

                                    int lastRowIndex = grid.RowCount - 1;
                                    // Under FIFO costing with the stock-quantity setting at 0, a
                                    // trailing row with mqty "0" is dropped when its irowindex is
                                    // at or past the flagged row's index minus one.
                                    if (isCanTranlate && grid.FindRowData(lastRowIndex).GetValue<int>(GoodsField.IrowIndex) >= (rowIndex - 1) && grid.GetRowValue(lastRowIndex, "mqty").ToString() == "0")
                                    {
                                        grid.RemoveRowByDataIndex("irowindex", grid.RowCount - 1);
                                    }
                                    if (isErrored)
                                    {
                                        // isErrored was set just above, so this always returns:
                                        // the summary message, AfterRefreshAllGoodsStocks and the
                                        // column activation at the end of the callback are all
                                        // skipped once a shortage is found on this path.
                                        return;
                                    }
                                }
                                else if (compareResultIndex == 1)
                                {
                                    hasEmpty = true;
                                    CarpaClient.Vch.DebugLog.InfoTrace("开始", "倒退商品", row.GetValue<string>("typename", ""));
                                    grid.ShowMessage(
                                        row.GetValue<int>(GoodsField.IrowID),
                                        GoodsField.MQty,
                                        "当前数量-商品:" + row.GetValue<string>("typename", "") + "库存数量不足!" +
                                        stockQty.ToString("0.00000"),
                                        MessageIcon.Information,
                                        stockQty.ToString("0.00000").ToInt()
                                        );
                                    CarpaClient.Vch.DebugLog.InfoTrace("结束", "倒退商品", row.GetValue<string>("typename", ""));
                                }
                                else if (compareResultIndex == -1)
                                {
                                    hasNotChecked = true;
                                }
                            }
                        }
                    }
                    // Because of the early return above, this block is reached with isErrored true
                    // only if no row ever took that branch.
                    if (isErrored)
                    {
                        // errorMsg ends with a trailing "、" separator, which is removed here
                        // before it is shown.
                        errorMsg = errorMsg.Substring(0, errorMsg.Length - 1);
                        if (hasNotChecked)
                        {
                            var other = ", 其他商品也将不予审核通过!";
                            CarpaClient.Vch.DebugLog.InfoTrace("商品库存不补零的提示", "errorMsg" + errorMsg + other);
                            ShowMessage("商品：" + errorMsg + other, MessageIcon.Information, () =>
                                {
                                    AfterRefreshAllGoodsStocks();
                                }
                                );
                        }
                        else
                        {
                            var other = ", 其他商品将经审核后全部变为负库存!";
                            isErrored = false;
                            CarpaClient.Vch.DebugLog.InfoTrace("商品库存不补零的提示", "errorMsg" + errorMsg + other);
                            ShowMessage("商品：" + errorMsg + other, MessageIcon.Information, () =>
                                {
                                    AfterRefreshAllGoodsStocks();
                                }
                                );
                        }
                    }
                    else if (hasEmpty)
                    {
                        // This rebinds the same returned list, then selects the next row or adds a
                        // new one, and finally reselects the original row so that focus returns to
                        // it.
                        var currRowIndex = grid.CurrentRowIndex;
                        var dataSource = (IList)e.Value;
                        grid.DataSource = dataSource;

                        if (dataSource.Count > (currRowIndex + 1))
                        {
                            grid.SetSelectedRowIndex(currRowIndex + 1);
                        }
                        else
                        {
                            // There is no row after the current one, so a new row is created to
                            // give the selection somewhere to move.
                            grid.ClickButtonNew();
                        }
                        grid.SetSelectedRowIndex(currRowIndex);
                        grid.Form.FocusActiveControl(grid.ActiveRowIndex, grid.FindCurrentColumn().Name);

                        AfterRefreshAllGoodsStocks();
                    }
                    else
                    {
                        AfterRefreshAllGoodsStocks();
                    }
                }
                else
                {
                    AfterRefreshAllGoodsStocks();
                }
                if (grid.FindColumn(GoodsField.MQty) != null)
                {
                    grid.ActiveColumn(GoodsField.MQty, AfterActiveColumn.None);
                }
                else
                {
                    grid.FindNameColumn().EditorOptions.IsVirtualKeyboardPrevent = true;
                    grid.FindNameColumn().EditorOptions.IsShowVirtualKeyboard = true;
                    grid.ActiveColumn(GoodsField.Name, AfterActiveColumn.None);
                }
            }
            );
        }

        /// <summary>
        /// Hook for derived bills; it is called after a stock refresh completes without being
        /// blocked by the shortage checks.
        /// </summary>
        public virtual void AfterRefreshAllGoodsStocks()
        {

        }

        /// <summary>
        /// Picks the out or in grid when the selector is bound to ktypeidout or ktypeidin and that
        /// grid exists; otherwise it falls back to the main grid.
        /// </summary>
        private DataGrid ChargeGrid(object sender)
        {
            var sel = sender as SelectorEdit;

            DataGrid gr = null;

            if (sel.DataField == "ktypeidout" && Pack.GridOut != null)
            {
                gr = Pack.GridOut;
            }
            else if (sel.DataField == "ktypeidin" && Pack.GridIn != null)
            {
                gr = Pack.GridIn;
            }
            else
            {
                gr = Pack.Grid;
            }

            return gr;
        }

        /// <summary>
        /// The selector's control name decides which grid receives the new warehouse; any other
        /// name leaves gr null and the method returns without changes.
        /// </summary>
        public virtual void ChangeGridKtype(SelectorEdit sender)
        {
            string ktypeid = sender.Value.ToString();

            string ktypeTxt = ((EditBase)sender).Text;

            string ioFlag = ((FrameworkElement)sender).Name.ToLower();

            DataGrid gr = null;

            if (ioFlag == "stock")
            {
                gr = Pack.Grid;
            }
            else if (ioFlag == "stockin")
            {
                gr = Pack.GridIn;
            }
            else if (ioFlag == "stockout")
            {
                // Bills without a separate out grid use the main grid for the out-warehouse.
                gr = Pack.GridOut ?? Pack.Grid;
            }
            if (gr == null) return;
            currentGrid = gr;
            // Apply, packaging and requisition bills skip the row update, but combination rows
            // below are still updated.
            if (Pack.BillType != BillType.PurchaseApplyBill && Pack.BillType != BillType.PackagingCostSingle && Pack.BillType != BillType.RequireSaleApplyBill && Pack.BillType != BillType.PackagingXSingle)
            {
                doChangeCargoSpace(sender);

                var gridData = gr.SaveData();
                if (gridData == null) return;
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject rowdata = (IHashObject)gridData[i];
                    // Empty placeholder rows are skipped so that they are not turned into partial
                    // lines.
                    if (rowdata != null && rowdata.Count != 0)
                    {
                        rowdata["ktypeid"] = ktypeid;
                        rowdata["kfullname"] = ktypeTxt;
                        _InitFillCargoKidByChange(rowdata, rowdata);

                        if (Pack.IfWx != null)
                        {
                            // When IfWx is checked and cargo space is managed, cargo is cleared
                            // after refilling, so the user picks it again.
                            if (Pack.IfWx.IsChecked && UserConfig.mngcargospace)
                            {
                                rowdata["cargoid"] = null;
                                rowdata["cargofullname"] = null;
                            }
                        }
                    }
                }
                gr.DataSource = gridData;
            }

            // 组合货品的仓库变更
            if (Pack.UsedCombinationStyle())
            {
                var custom = Pack.GridCombination.SaveData(false);

                if (custom != null)
                {
                    foreach (IHashObject rowdata in custom)
                    {
                        if (rowdata == null || rowdata.Count == 0) continue;
                        rowdata["ktypeid"] = ktypeid;
                        rowdata["kfullname"] = ktypeTxt;
                        // An empty warehouse id clears cargo instead of deriving it from a
                        // warehouse that does not exist.
                        if (ktypeid == "")
                        {
                            rowdata["cargoid"] = null;
                            rowdata["cargofullname"] = null;
                        }
                        else
                        {
                            _InitFillCargoKidByChange(rowdata, rowdata);
                        }
                    }
                }
                Pack.GridCombination.DataSource = custom;
            }
        }

        public virtual void doBtypeChange(object sender, EventArgs e)
        {
            ButtonClickRunner.doBtypeChange(Convert.ToString(((SelectorEdit)sender).Value), Convert.ToString(((SelectorEdit)sender).Name));
            // The Denominated selector refreshes prices right away; the flag records whether the
            // last change came from the business unit, and it decides which label the price prompt
            // uses.
            if ((sender as XWSelectorEdit).Name.Equals("Denominated"))
            {
                RefreshPriceAfterHeadSelected(sender, e);
                changeFromBtype = false;
            }
            else
            {
                changeFromBtype = true;
            }

            // This is a substring test on a comma-joined string, so a bill type number such as 1
            // or 4 also matches inside "11" or "45".
            if ("11,12,300,313,45,46,402,34,301".Contains(((int)Pack.BillType).ToString()))
            {
                GetYsYfTotal();
            }
        }

        /// <summary>
        /// 更改单据头项目后，刷新单品的价格
        /// </summary>
        public virtual void RefreshPriceAfterHeadSelected(object sender, EventArgs e)
        {
            // The fallback DataGrid only prevents a null grid from being used here; a new grid has
            // no rows, so the Count check below returns.
            var grid = Pack.Grid ?? Pack.GridOut ?? new DataGrid();
            if (pack.UsedCombinationStyle())
            {//组合单价格联动
                grid = Pack.GridCombination;
            }
            var gridData = grid.SaveData();

            if (string.IsNullOrEmpty((((SelectorEdit)sender).Value ?? "").ToString()) ||
              grid == null ||
              gridData.Count == 0 ||
              Pack.IsTriggerOtherFunction ||
              !UserConfig.selectbillheadrefreshprice || BillTypeChecke(Pack.BillType, 6) || BillTypeChecke(Pack.BillType, 8))
            {
                return;
            }

            //格式：控件ID：控件提示语

            var sander = (sender as XWSelectorEdit).Name;
            var tooltips = new Dictionary<string, string>
            {
                {"Btype", "往来单位"},
                {"Denominated", "结算单位"},
                {"Stock", "仓库"},
                {"StockOut", "出库仓库"},
                {"Subsite", "分支机构"}
            };
            //该控件ID不属于单价联动的控件，直接返回
            if (!tooltips.ContainsKey(sander)) return;

            string tooltip = string.Empty;
            // When Denominated changes right after a business-unit change, the prompt names the
            // business unit rather than the settlement unit.
            tooltip = (changeFromBtype && sander == "Denominated") ? "往来单位" : ((!changeFromBtype) && sander == "Denominated") ? tooltips[sander] : tooltips.ContainsKey(sander) ? tooltips[sander] : string.Empty;

            if (string.IsNullOrEmpty(tooltip)) return;
            // Warehouse and branch changes prompt only for the bill groups the condition allows; a
            // business-unit or settlement-unit change always reaches the prompt.
            if (!(tooltip.CheckExists("仓库,出库仓库,分支机构") && (!tooltip.CheckExists("仓库,出库仓库") || (BillTypeChecke(Pack.BillType, 1) || BillTypeChecke(Pack.BillType, 2))) && (!(tooltip.CheckExists("分支机构") && (!BillTypeChecke(Pack.BillType, 2))) || Pack.BillType == BillType.UOEXStockCheck)))
            {
                // Changes made by code refresh prices straight away, without asking the user.
                if (Pack.IsTriggerControlChange)
                {
                    RefreshPrice(grid);
                    return;
                }
                var message = "更改单据头" + tooltip + "后，是否自动刷新表体商品价格信息？";
                MessageBoxConfirm.ConfirmOk(message, () =>
                {
                    RefreshPrice(grid);
                });
            }

        }


        /// <summary> 指定billType查找billIndex
        /// 

        /// <param name="billType"></param>

        /// <param name="billIndex">1：PriceList2  2: PriceList  6:PriceList32  8:PriceList33</param>

        /// <returns></returns>

        public bool BillTypeChecke(BillType billType, int billIndex)
        {
            // The groups are used as 1 supplier, 2 customer, 6 member card and 8 point-of-sale; 0
            // and any unlisted index return true.
            switch (billIndex)
            {
                case 0:
                    return true;
                case 1://供应商
                    return new List<BillType>() { BillType.PurchaseProxyPlanBill, BillType.InitPurChase, BillType.UOEXStockCheck, BillType.PurchaseNotify, BillType.PurchaseContract, BillType.PurchaseDemand, BillType.PurchasePlan, BillType.PurchaseDemandEx, BillType.RequestPurchase, BillType.VichoderCustomerEX, BillType.PurchaseBillEX, BillType.InvoicePurchase, BillType.PurchaseReject }.Contains(billType);

                case 2://客户
                    return new List<BillType>() { BillType.UOEXDeliveryOrder, BillType.InitSaleBill, BillType.StockCheck, BillType.PackagingCostSingle, BillType.PurchaseApplyBill, BillType.OMSales, BillType.SalesNotify, BillType.SalesContract, BillType.SaleDemand, BillType.SalesQuota, BillType.RequireSaleApplyBill, BillType.PackagingXSingle, BillType.PurchaseAllot, BillType.SaleAllot, BillType.VichoderSupplierEX, BillType.SaleInvoiceEX, BillType.SalesOutStockStatistics, BillType.SalesOrderConfig, BillType.POSDelivery, BillType.SaleApplyBill, BillType.SaleApplyReturnBill, BillType.SaleInnerReturnApplyBill, BillType.SaleinnerApplyBill, BillType.PurchaseInnerApplyBill }.Contains(billType);

                case 6:
                    return new List<BillType>() { BillType.VipCardRecord }.Contains(billType);

                case 8:
                    return new List<BillType>() { BillType.POSPurchaseWholesale, BillType.POSPurchaseWholesaleReject, BillType.POSWholesale, BillType.POSWholesaleReject, BillType.POSPurchaseRetail, BillType.POSPurchaseRetailReject, BillType.POSRetail, BillType.POSRetailReject, BillType.POSBigPurchaseWholesale, BillType.POSBigPurchaseRetail, BillType.POSBigWholesale }.Contains(billType);

                default:
                    return true;
            }
        }

        public virtual void RefreshPrice(DataGrid grid)
        {
            var gridData = grid.SaveData();

            // The null check on grid comes after grid.SaveData() and grid.IsReadOnly have already
            // used it, so it never guards them.
            if (!IsSerialPosBill()
              && !Pack.IsModifyPosBill()
              && (((Pack.hdnGridReadOnly.Value).ToString() != "1") || OnlyGridCanModify)
              && !grid.IsReadOnly
              && grid != null
              && gridData.Count != 0)
            {
                if (pack.Denominated != null)
                {
                    pack.DenominatedPriceTrackEnabled = Service.GetBtypePriceTrackEnabled(((pack.Denominated.Value) != null) ? ((pack.Denominated.Value).ToString()) : string.Empty);

                }
                else if (pack.Btype != null)
                { //代替单据头【往来单位（结算单位）】 变更时重新获取价格
                    pack.BtypePriceTrackEnabled = Service.GetBtypePriceTrackEnabled(((pack.Btype.Value) != null) ? ((pack.Btype.Value).ToString()) : string.Empty);
                    if (Pack.BillType == BillType.MeasureBill)
                    { //项目结算单结算单位依附与往来单位
                        pack.DenominatedPriceTrackEnabled = pack.BtypePriceTrackEnabled;
                    }
                }

                // Allot bills are excluded from price handling, and so are packaging-cost bills
                // unless IfUsePAllotCostPrice is "2".
                if (PriceHandler != null && !((pack.BillType == BillType.PurchaseAllot || pack.BillType == BillType.SaleAllot || pack.BillType == BillType.PackagingCostSingle) && ((pack.BillType == BillType.PackagingCostSingle) ? (UserConfig.IfUsePAllotCostPrice != "2") : true)))
                {
                    AttachPTypePriceInfoToSerial(gridData, true);

                    foreach (IHashObject row in gridData)
                    {
                        // Balanced, referenced, finished and coupon rows keep their existing
                        // prices.
                        if (row.GetValue<int>("balancedforgoods", -1) == 1) continue;
                        if (row.GetValue<int>("isref", 0) > 0 || row.GetValue<int>("billover", 0) == 1) continue;
                        if (!string.IsNullOrEmpty(row.GetValue<string>("couponcode", "")) || (((this.Pack.BillType == BillType.WholesaleCoupons) || (this.Pack.BillType == BillType.RequestSaleEx) || (this.Pack.BillType == BillType.SaleDemandEx)) && row.GetValue<int>("hascoupon") == 1)) continue;


                        ComputePtypePrice(row, row);
                        if (pack.UsedCombinationStyle())
                        {
                            GridCalcRunnerNew calcRunnerNew = new GridCalcRunnerNew(pack);
                            CombinationPtypePriceCalRunner ptypePriceCalRunner = new CombinationPtypePriceCalRunner(pack, calcRunnerNew);
                            // The right-hand text is mqty minus itself formatted, for example
                            // "0.00" at precision 2, so the test is whether confirmmqty equals
                            // zero at that precision.
                            Func<DataGrid, bool> confirmQtyIsModify = p => { return (string)(p.GetColumnValue("confirmmqty", row)) == (string)(string.Format("{0:f" + Pack.GetQtyPrecision() + "}", (decimal)(p.GetColumnValue("mqty", row)) - ((decimal)(p.GetColumnValue("mqty", row))))); };

                            if (!confirmQtyIsModify(pack.Grid))
                                ptypePriceCalRunner.CombinationTaxTotalChange(row, 0);
                        }
                    }
                }
                grid.DataSource = gridData;
            }

        }

        public static void RefreshRowPrice(IHashObject rowData, GoodsBillUI pack, PriceHandler priceHandler = null)
        {
            if (rowData == null) return;
            var sendMqty = rowData.GetValue<decimal>("mqty", 0);
            // A snapshot of the row before recalculation keeps the original nsaleprice for the
            // fallback price below.
            var disCountData = new HashObject(); //多条价格记录的原始值
            rowData.CopyTo(disCountData);
            IHashObject selectedUnitInfo = rowData.Clone(); //记录选择计量单位时的单位信息

            GridCalcRunnerNew gridCalcRunner = new GridCalcRunnerNew(pack);
            rowData["billtype"] = (int)pack.BillType;

            if (pack.costSaleCheck != null && pack.costSaleCheck.IsChecked)
            {//成本价销售
                rowData["pricesource"] = "成本价";
            }

            //判断是否赠品
            if (rowData.GetValue<string>("isgift") == "1" || (pack.costSaleCheck != null && pack.costSaleCheck.IsChecked))
            {
                rowData["curmsaleprice"] = 0;
                gridCalcRunner.SetAssistantUnit(rowData);
                gridCalcRunner.CurmSalePriceChange(rowData);

                if (pack.UsedCombinationStyle())
                {//组装单价格联动
                    // rowData is a row and never the grid, so this always picks GridCombination;
                    // the same comparison at 620 always takes the else branch.
                    var grid = rowData != pack.GridCombination ? pack.GridCombination : pack.Grid;

                    // Rows that themselves belong to a combination stop here; only the first grid
                    // row with the same pindexid is updated.
                    if (!string.IsNullOrEmpty(rowData.GetValue<string>("combinationptypeid", string.Empty))) return;

                    var parentPindexid = rowData.GetValue<string>("pindexid", string.Empty);
                    //重新指向所属的组合商品的pindexid处理价格
                    for (int i = 0; i < grid.RowCount; i++)
                    {
                        var findrow = grid.FindRowData(i);
                        if (findrow == null) continue;
                        if (findrow.GetValue<string>("pindexid", string.Empty) == parentPindexid)
                        {
                            if (pack.costSaleCheck != null && pack.costSaleCheck.IsChecked) //成本价销售
                                findrow["pricesource"] = "成本价";

                            findrow["curmsaleprice"] = 0;
                            gridCalcRunner.SetAssistantUnit(findrow);
                            gridCalcRunner.CurmSalePriceChange(findrow);

                            grid.ModifyRowData(i, findrow, true);
                            break;
                        }
                    }
                }
            }
            else
            {
                var nsaletotal = rowData.GetValue<decimal?>("nsaletotal");
                var mqty = rowData.GetValue<decimal?>("mqty");

                // Unit price = total / quantity, for example 120 / 4 = 30; with no quantity it
                // falls back to base price × unit rate, for example 10 × 12 = 120.
                if (nsaletotal != null && mqty != null && (mqty) != 0)
                    rowData["curmsaleprice"] = nsaletotal / (mqty);
                else
                    rowData["curmsaleprice"] = (disCountData.GetValue<decimal?>("nsaleprice")) * (rowData.GetValue<decimal?>("munitrate"));

                //设置会员折扣价格
                var vipCardNo = pack.VipCardNo == null ? string.Empty : (string)pack.VipCardNo.Value;
                if (!string.IsNullOrEmpty(vipCardNo))
                {
                    var service = pack.Form.Service as GoodsBillServiceProxy;
                    if (service != null)
                    {
                        var result = service.QueryPtypeVipDiscountPriceByCardNo(rowData, vipCardNo);
                        // The member discount defaults to 1, meaning no discount, when the result
                        // has none.
                        selectedUnitInfo["vipdiscount"] = result.GetValue<decimal>("vipdiscount", 1);
                    }
                }
                if (priceHandler != null && !((pack.BillType == BillType.PurchaseAllot || pack.BillType == BillType.SaleAllot || pack.BillType == BillType.PackagingCostSingle) && ((pack.BillType == BillType.PackagingCostSingle) ? (UserConfig.IfUsePAllotCostPrice != "2") : true)))
                {
                    selectedUnitInfo["isunitswitch"] = true;
                    priceHandler.Handle(rowData, selectedUnitInfo);
                }
                if (pack.UsedCombinationStyle())
                {//组装单价格联动
                    CombinationPtypePriceCalRunner ptypePriceCalRunner = new CombinationPtypePriceCalRunner(pack, gridCalcRunner);
                    Func<DataGrid, bool> confirmQtyIsModify = p => { return (string)(p.GetColumnValue("confirmmqty", rowData)) == (string)(string.Format("{0:f" + pack.GetQtyPrecision() + "}", (decimal)(p.GetColumnValue("mqty", rowData)) - ((decimal)(p.GetColumnValue("mqty", rowData))))); };

                    if (rowData == pack.GridCombination)
                    {//包装商品，调用PriceChange

                        if (!confirmQtyIsModify(pack.Grid))//判断明细商品的确定数量是否与数量一致
                            ptypePriceCalRunner.CombinationTaxTotalChange(rowData, 0);
                    }
                    else
                    {
                        if (!confirmQtyIsModify(pack.GridCombination))//判断包装商品的确定数量是否与数量一致
                            ptypePriceCalRunner.PtypeTaxTotalChange(rowData, true);
                    }
                }
                // Allot bills and calls without a price handler recompute from the unit price, or
                // from the price when there is none.
                if (pack.BillType == BillType.PurchaseAllot || pack.BillType == BillType.SaleAllot || priceHandler == null)
                {
                    var nsaleprice = rowData.GetValue<decimal?>("nsaleprice");
                    if (rowData.GetValue<decimal?>("curmsaleprice") != null)
                        gridCalcRunner.CurmSalePriceChange(rowData);
                    else if (rowData.GetValue<decimal?>("price") != null)
                        gridCalcRunner.PriceChange(rowData);

                    // Stock checks keep the original base price and set the unit price to base
                    // price × unit rate, with the rate defaulting to 1.
                    if (pack.BillType == BillType.StockCheck && nsaleprice!=null)
                    {
                        rowData["nsaleprice"] = nsaleprice;
                        rowData["curmsaleprice"] = CarpaClient.Utils.DigitConfigExtension.ToPrice(nsaleprice * rowData.GetValue<decimal>("munitrate", 1));
                    }
                }
                gridCalcRunner.SetAssistantUnit(rowData);
            }

        }

        /// <summary>
        /// 显示单据头详原信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowHeadDetail(object sender, EventArgs e)
        {
            bool bPlus = sender is Button;

            // If sender is neither a Button nor a MenuItem, the cast throws; a visible Button
            // short-circuits before the cast.
            if ((bPlus && ((Button)sender).IsVisible || ((MenuItem)sender).IsVisible) && pack.BillAssistant.IsVisible)
                ButtonClickRunner.doShowHeadDetail();
        }

        /// <summary>
        /// 补充单据加载方法
        /// </summary>
        /// <param name="result"></param>
        protected virtual void _doLoadbillDataByBilltype(IHashObject result)
        { }

    }
}
