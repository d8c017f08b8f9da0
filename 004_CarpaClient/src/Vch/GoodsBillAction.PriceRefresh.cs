/*
 * Handles changes to a bill's header selectors (warehouse, business unit, settlement unit, branch)
 * by pushing the new values into the detail grids and then refreshing available stock or unit
 * prices. ChangeGridKtype writes a new warehouse into every non-empty row of the chosen grid, and
 * into the combination grid when that style is in use. doBtypeChange and
 * RefreshPriceAfterHeadSelected share the changeFromBtype flag, which controls how a
 * settlement-unit change is labelled in the confirmation prompt. RefreshPrice reprices whole
 * grids. The static RefreshRowPrice reprices a single row, for example after a unit switch or when
 * the row is a gift. BillTypeChecke groups bill types into the price-list families that these
 * methods use to decide when to skip work.
 */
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
            // Each row is made the selected row, without the flag passed as false, before its
            // available stock is fetched. Focus goes back to the form's active control once every
            // row has been visited.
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
        /// Empty virtual hook that subclasses can override; nothing in this file calls it.
        /// </summary>
        public virtual void AfterRefreshAllGoodsStocks()
        {

        }

        /// <summary>
        /// Picks the grid that matches the selector's DataField: "ktypeidout" gives GridOut and
        /// "ktypeidin" gives GridIn. It falls back to the main Grid for any other field, or when
        /// the matching in/out grid is absent.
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

        public virtual void ChangeGridKtype(SelectorEdit sender)
        {
            string ktypeid = sender.Value.ToString();

            string ktypeTxt = ((EditBase)sender).Text;

            // The lowercased control name picks the grid: "stock" gives Grid, "stockin" gives
            // GridIn, and "stockout" gives GridOut, or Grid when there is no out-grid. Any other
            // name leaves gr null, and the method returns early.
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
                gr = Pack.GridOut ?? Pack.Grid;
            }
            if (gr == null) return;
            currentGrid = gr;
            // These four bill types keep their rows' warehouse unchanged. The combination-grid
            // update further down still runs for them.
            if (Pack.BillType != BillType.PurchaseApplyBill && Pack.BillType != BillType.PackagingCostSingle && Pack.BillType != BillType.RequireSaleApplyBill && Pack.BillType != BillType.PackagingXSingle)
            {
                doChangeCargoSpace(sender);

                var gridData = gr.SaveData();
                if (gridData == null) return;
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject rowdata = (IHashObject)gridData[i];
                    // Empty rows are skipped so that blank trailing lines do not receive a
                    // warehouse.
                    if (rowdata != null && rowdata.Count != 0)
                    {
                        rowdata["ktypeid"] = ktypeid;
                        rowdata["kfullname"] = ktypeTxt;
                        // The row is passed as both source and target, so its cargo fields are
                        // refilled from its own new ktypeid.
                        _InitFillCargoKidByChange(rowdata, rowdata);

                        if (Pack.IfWx != null)
                        {
                            // When the IfWx box is checked and cargo-space management is enabled,
                            // the cargo just filled is cleared again.
                            if (Pack.IfWx.IsChecked && UserConfig.mngcargospace)
                            {
                                rowdata["cargoid"] = null;
                                rowdata["cargofullname"] = null;
                            }
                        }
                    }
                }
                // The edited list is assigned back so the grid shows the new warehouse values.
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
                        // An empty warehouse id clears the cargo instead of trying to refill it
                        // from no warehouse.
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
            // A change to the settlement selector reprices straight away and then resets the flag.
            // Any other selector sets the flag, so a later settlement change is labelled as a
            // business-unit change in the prompt.
            if ((sender as XWSelectorEdit).Name.Equals("Denominated"))
            {
                RefreshPriceAfterHeadSelected(sender, e);
                changeFromBtype = false;
            }
            else
            {
                changeFromBtype = true;
            }

            // This is a text search, so GetYsYfTotal runs whenever the bill type's number appears
            // anywhere inside this comma-separated string.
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
            // The grid is chosen in order: Grid, then GridOut, then a new empty DataGrid.
            // Combination-style bills use GridCombination instead, since pricing follows the
            // combined goods.
            var grid = Pack.Grid ?? Pack.GridOut ?? new DataGrid();
            if (pack.UsedCombinationStyle())
            {//组合单价格联动
                grid = Pack.GridCombination;
            }
            var gridData = grid.SaveData();

            // Nothing is refreshed when the selector is empty, there are no rows, another function
            // is being triggered, or the user setting is off. The same applies to bill types in
            // groups 6 and 8.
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
            // Maps the control name to the label shown in the prompt. Controls without an entry
            // here do not drive price refresh.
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
            // For "Denominated", the label is "往来单位" when changeFromBtype is set and "结算单位" when
            // it is not. Every other control uses its own entry. The earlier ContainsKey check
            // means the final fallback is never reached.
            tooltip = (changeFromBtype && sander == "Denominated") ? "往来单位" : ((!changeFromBtype) && sander == "Denominated") ? tooltips[sander] : tooltips.ContainsKey(sander) ? tooltips[sander] : string.Empty;

            if (string.IsNullOrEmpty(tooltip)) return;
            // Refresh is skipped only when all three parts hold. First, the label matches the
            // warehouse/branch list. Second, a warehouse label comes with a bill in group 1 or 2.
            // Third, the label is not the branch, or the bill is in group 2, or it is
            // UOEXStockCheck. So a "Btype" change is always offered, while a "Stock" change on a
            // group-1 bill is not.
            if (!(tooltip.CheckExists("仓库,出库仓库,分支机构") && (!tooltip.CheckExists("仓库,出库仓库") || (BillTypeChecke(Pack.BillType, 1) || BillTypeChecke(Pack.BillType, 2))) && (!(tooltip.CheckExists("分支机构") && (!BillTypeChecke(Pack.BillType, 2))) || Pack.BillType == BillType.UOEXStockCheck)))
            {
                // When the change was triggered by the program, the refresh runs without asking
                // the user.
                if (Pack.IsTriggerControlChange)
                {
                    RefreshPrice(grid);
                    return;
                }
                var message = "更改单据头" + tooltip + "后，是否自动刷新表体商品价格信息？";
                // Otherwise the user is asked first, and the grid is repriced only if they press
                // OK.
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
            // Index 0 and any unknown index return true. Indexes 1, 2, 6 and 8 test membership in
            // a fixed list that is built again on every call.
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

            // Repricing needs several things together: a bill that is not a serial POS bill and
            // not a POS bill being modified, a grid not locked by the hidden read-only flag
            // (unless OnlyGridCanModify is set), a grid that is not read-only, and at least one
            // row.
            if (!IsSerialPosBill()
              && !Pack.IsModifyPosBill()
              && (((Pack.hdnGridReadOnly.Value).ToString() != "1") || OnlyGridCanModify)
              && !grid.IsReadOnly
              && grid != null
              && gridData.Count != 0)
            {
                // The price-tracking flag is fetched for the settlement unit when that control
                // exists, otherwise for the business unit. An empty value is sent as an empty
                // string.
                if (pack.Denominated != null)
                {
                    pack.DenominatedPriceTrackEnabled = Service.GetBtypePriceTrackEnabled(((pack.Denominated.Value) != null) ? ((pack.Denominated.Value).ToString()) : string.Empty);

                }
                else if (pack.Btype != null)
                { //代替单据头【往来单位（结算单位）】 变更时重新获取价格
                    pack.BtypePriceTrackEnabled = Service.GetBtypePriceTrackEnabled(((pack.Btype.Value) != null) ? ((pack.Btype.Value).ToString()) : string.Empty);
                    if (Pack.BillType == BillType.MeasureBill)
                    { //项目结算单结算单位依附与往来单位
                        // Measure bills have no separate settlement unit, so the settlement flag
                        // copies the business-unit flag.
                        pack.DenominatedPriceTrackEnabled = pack.BtypePriceTrackEnabled;
                    }
                }

                // Pricing needs a PriceHandler. PurchaseAllot and SaleAllot are always excluded,
                // and PackagingCostSingle is excluded unless IfUsePAllotCostPrice is "2".
                if (PriceHandler != null && !((pack.BillType == BillType.PurchaseAllot || pack.BillType == BillType.SaleAllot || pack.BillType == BillType.PackagingCostSingle) && ((pack.BillType == BillType.PackagingCostSingle) ? (UserConfig.IfUsePAllotCostPrice != "2") : true)))
                {
                    // Price information is attached to serial data before the per-row loop, which
                    // then recomputes each row.
                    AttachPTypePriceInfoToSerial(gridData, true);

                    foreach (IHashObject row in gridData)
                    {
                        // Rows are left untouched when they are balanced for goods, referenced
                        // (isref > 0), or finished (billover == 1). Rows carrying a coupon code
                        // are also left untouched, as are coupon-capable bill types whose row has
                        // hascoupon == 1.
                        if (row.GetValue<int>("balancedforgoods", -1) == 1) continue;
                        if (row.GetValue<int>("isref", 0) > 0 || row.GetValue<int>("billover", 0) == 1) continue;
                        if (!string.IsNullOrEmpty(row.GetValue<string>("couponcode", "")) || (((this.Pack.BillType == BillType.WholesaleCoupons) || (this.Pack.BillType == BillType.RequestSaleEx) || (this.Pack.BillType == BillType.SaleDemandEx)) && row.GetValue<int>("hascoupon") == 1)) continue;


                        // The row is both source and target, so its price is recomputed in place.
                        ComputePtypePrice(row, row);
                        if (pack.UsedCombinationStyle())
                        {
                            GridCalcRunnerNew calcRunnerNew = new GridCalcRunnerNew(pack);
                            CombinationPtypePriceCalRunner ptypePriceCalRunner = new CombinationPtypePriceCalRunner(pack, calcRunnerNew);
                            Func<DataGrid, bool> confirmQtyIsModify = p => { return (string)(p.GetColumnValue("confirmmqty", row)) == (string)(string.Format("{0:f" + Pack.GetQtyPrecision() + "}", (decimal)(p.GetColumnValue("mqty", row)) - ((decimal)(p.GetColumnValue("mqty", row))))); };

                            if (!confirmQtyIsModify(pack.Grid))
                                ptypePriceCalRunner.CombinationTaxTotalChange(row, 0);
                        }
                    }
                }
                // The list is assigned back whenever the guard passed, even if the pricing branch
                // was skipped.
                grid.DataSource = gridData;
            }

        }

        /// <summary>
        /// A static method that reprices one row using the given pack, so it can be called without
        /// an action instance. The price handler is optional.
        /// </summary>
        public static void RefreshRowPrice(IHashObject rowData, GoodsBillUI pack, PriceHandler priceHandler = null)
        {
            if (rowData == null) return;
            var sendMqty = rowData.GetValue<decimal>("mqty", 0);
            // disCountData keeps the row's values from before any change, so nsaleprice can be
            // read after curmsaleprice has been rewritten. selectedUnitInfo keeps the unit details
            // that are later passed to the handler.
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
                    var grid = rowData != pack.GridCombination ? pack.GridCombination : pack.Grid;

                    // A row that has a combinationptypeid stops here. Otherwise the first grid row
                    // with the same pindexid is zeroed the same way and written back.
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

                // The unit price comes from the total when a non-zero quantity exists, for example
                // 100 / 4 = 25. Otherwise it is the original nsaleprice times munitrate, for
                // example 5 × 12 = 60. It becomes null if either of those is missing.
                if (nsaletotal != null && mqty != null && (mqty) != 0)
                    rowData["curmsaleprice"] = nsaletotal / (mqty);
                else
                    rowData["curmsaleprice"] = (disCountData.GetValue<decimal?>("nsaleprice")) * (rowData.GetValue<decimal?>("munitrate"));

                //设置会员折扣价格
                var vipCardNo = pack.VipCardNo == null ? string.Empty : (string)pack.VipCardNo.Value;
                // With a member card number, the member discount is looked up and stored in
                // selectedUnitInfo, not in the row. The default is 1 when the result has no value.
                if (!string.IsNullOrEmpty(vipCardNo))
                {
                    var service = pack.Form.Service as GoodsBillServiceProxy;
                    if (service != null)
                    {
                        var result = service.QueryPtypeVipDiscountPriceByCardNo(rowData, vipCardNo);
                        selectedUnitInfo["vipdiscount"] = result.GetValue<decimal>("vipdiscount", 1);
                    }
                }
                // The handler runs under the same bill-type exclusion used in RefreshPrice.
                // isunitswitch tells it that the call comes from a unit change.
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
                // Allot bills, and calls without a handler, recompute from curmsaleprice when it
                // is present. Otherwise they recompute from price.
                if (pack.BillType == BillType.PurchaseAllot || pack.BillType == BillType.SaleAllot || priceHandler == null)
                {
                    var nsaleprice = rowData.GetValue<decimal?>("nsaleprice");
                    if (rowData.GetValue<decimal?>("curmsaleprice") != null)
                        gridCalcRunner.CurmSalePriceChange(rowData);
                    else if (rowData.GetValue<decimal?>("price") != null)
                        gridCalcRunner.PriceChange(rowData);

                    // Stock-check bills put back the nsaleprice read before the recompute and
                    // derive curmsaleprice from it again. For example, 5 with munitrate 12 gives
                    // ToPrice(60); munitrate defaults to 1.
                    if (pack.BillType == BillType.StockCheck && nsaleprice!=null)
                    {
                        rowData["nsaleprice"] = nsaleprice;
                        rowData["curmsaleprice"] = CarpaClient.Utils.DigitConfigExtension.ToPrice(nsaleprice * rowData.GetValue<decimal>("munitrate", 1));
                    }
                }
                // The assistant unit is refreshed last so it reflects the final price and
                // quantity.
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
            // The sender is either a Button or a MenuItem. The detail opens only when that control
            // is visible and the bill assistant is visible too.
            bool bPlus = sender is Button;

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
