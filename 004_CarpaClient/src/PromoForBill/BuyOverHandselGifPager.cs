/*
 * Adds the gift rows of a spend-threshold promotion to the bill that opened it, which can be a
 * sale, combination sale or retail bill. It first picks the rule data: the row chosen in the
 * promotion dialog if there is one, otherwise a default built from the server rule by matching the
 * bill total to the highest tier it reaches. Each gift row then gets its stock, cargo, customer
 * code, price source, unit conversion and tax filled in. The row is appended to the right grid and
 * recalculated with the owning bill's calculator. Combination products have their totals
 * recalculated after all rows are placed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaServer.PromoForBill.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch.Extensions;
using CarpaClient.Plug;

namespace CarpaClient.PromoForBill
{
    public class BuyOverHandselGifPager : PromoTypeExecuteBasePager
    {
        public BuyOverHandselGifPager(IHashObject pageParams, PromoListReturnParams listParams)
            : base(pageParams, listParams) { }

        public override PromoType PromoType { get { return PromoType.BuyOverHandselGif; } }

        IHashObject GetRule()
        {
            return GetRuleData();
        }

        protected override void PromoDetailsExecuteResult(object sender, CancelEventArgs e)
        {
            IHashObject rule = GetRule();

            doRetailData(rule);
            // The message is read from whichever rule was chosen; the default rule built in
            // GetDefaultPromoDetail only carries ptypelist.
            promoDesc = rule.GetValue<string>("promotionmsg");
        }

        protected override PageAction PageAction()
        {
            // This dialog is the same type GetRuleData later looks for in TargetAction to read the
            // user's selection.
            return ObjectFactory.Create<PageAction>(typeof(BuyOverHandselGifShowAction));
        }

        private void doRetailData(IHashObject selectedData)
        {
            IList rowList = selectedData.GetValue<IList>("ptypelist");
            //获取GridCalcRunner
            var GridCalcRunner = new GridCalcRunnerNew(null);
            // Types are matched by exact full name, so a subclass of these bill actions matches
            // none of the branches and falls back to the detached calculator created above.
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                GridCalcRunner = ((SaleBillAction)OwningForm.Action).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                GridCalcRunner = ((RetailBillAction)OwningForm.Action).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                GridCalcRunner = ((CombinationSaleBillAction)OwningForm.Action).GridCalcRunner;

            DataGrid grid = null;

            // Sale bills use the detail grid and combination sale bills use the combination grid;
            // retail bills use either one depending on IsCombination, and any other action leaves
            // grid null.
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                grid = ((SaleBillForm)OwningForm).Grid;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                grid = ((CombinationSaleBillForm)OwningForm).GridCombination;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && !IsCombination)
                grid = ((RetailBillForm)OwningForm).Grid;

            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && IsCombination)
                grid = ((RetailBillForm)OwningForm).GridCombination;

            // The gift list is replaced by the base class's combination-aware version before any
            // row is filled.
            rowList = GetPtypeInfoByCombination(rowList, grid);

            IList combinationList = new HashObjectList();
            foreach (IHashObject rowData in rowList)
            {
                object stockValue = null;
                object stockText = null;
                // Every row is flagged as a promotion gift before any per-bill handling, so even
                // rows that end up in no grid carry the flag.
                rowData["promogiftflag"] = "1"; //将此商品标记为促销赠送来的数据行；

                // The bill fills the row's default stock first; if it still has no ktypeid, the
                // bill header's stock is used. For other action types stockValue stays null and
                // the stock and cargo steps are skipped.
                if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                {
                    ((SaleBillAction)OwningForm.Action).InitDefaultStock(rowData, rowData);
                    if (string.IsNullOrWhiteSpace(rowData.GetValue<string>("ktypeid")))
                    {
                        stockValue = ((SaleBillForm)OwningForm).Stock.Value;
                        stockText = ((SaleBillForm)OwningForm).Stock.Text;
                    }
                    else
                    {
                        stockValue = rowData.GetValue<string>("ktypeid");
                        stockText = rowData.GetValue<string>("kfullname");
                    }
                }
                else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                {
                    ((CombinationSaleBillAction)OwningForm.Action).InitDefaultStock(rowData, rowData);
                    if (string.IsNullOrWhiteSpace(rowData.GetValue<string>("ktypeid")))
                    {
                        stockValue = ((CombinationSaleBillForm)OwningForm).Stock.Value;
                        stockText = ((CombinationSaleBillForm)OwningForm).Stock.Text;
                    }
                    else
                    {
                        stockValue = rowData.GetValue<string>("ktypeid");
                        stockText = rowData.GetValue<string>("kfullname");
                    }
                }
                else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                {
                    ((RetailBillAction)OwningForm.Action).InitDefaultStock(rowData, rowData);
                    if (string.IsNullOrWhiteSpace(rowData.GetValue<string>("ktypeid")))
                    {
                        stockValue = ((RetailBillForm)OwningForm).Stock.Value;
                        stockText = ((RetailBillForm)OwningForm).Stock.Text;
                    }
                    else
                    {
                        stockValue = rowData.GetValue<string>("ktypeid");
                        stockText = rowData.GetValue<string>("kfullname");
                    }
                }

                IList cargoList = new HashObjectList();
                if (stockValue != null)
                {
                    // Writing the stock resets all cargo fields, so no cargo left over from
                    // another stock stays on the row.
                    rowData["ktypeid"] = stockValue;
                    rowData["kfullname"] = stockText;
                    rowData["cargoid"] = string.Empty;
                    rowData["cargoidname"] = string.Empty;
                    rowData["cargofullname"] = string.Empty;
                    // Without cargo-space management, the first cargo of the stock is used, which
                    // needs GetKtypeCargo to return at least one entry; with it, the bill fills
                    // the cargo itself.
                    if (!UserConfig.mngcargospace)
                    {
                        if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                            cargoList = ((SaleBillAction)OwningForm.Action).GetKtypeCargo(stockValue.ToString());
                        else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            cargoList = ((CombinationSaleBillAction)OwningForm.Action).GetKtypeCargo(stockValue.ToString());
                        else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                            cargoList = ((RetailBillAction)OwningForm.Action).GetKtypeCargo(stockValue.ToString());

                        rowData["cargoid"] = (cargoList[0] as IHashObject).GetValue<int>("cargoid");
                        rowData["cargofullname"] = (cargoList[0] as IHashObject).GetValue<string>("fullname");
                    }
                    else
                    {
                        if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                            ((SaleBillAction)OwningForm.Action)._InitFillCargoKid(rowData, rowData);
                        else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            ((CombinationSaleBillAction)OwningForm.Action)._InitFillCargoKid(rowData, rowData);
                        else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                            ((RetailBillAction)OwningForm.Action)._InitFillCargoKid(rowData, rowData);
                    }
                }

                // A customer-specific code is looked up only when multiple codes are enabled,
                // keyed by the product's typeid and the bill's Btype value; otherwise the code is
                // cleared.
                if (UserConfig.IfMultiCode)
                {
                    if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                        rowData["customercode"] = ((SaleBillAction)OwningForm.Action).GetCustomerCodeByBtype(rowData.GetValue<string>("typeid"), ((SaleBillForm)OwningForm).Btype.Value.ToString());
                    else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                        rowData["customercode"] = ((CombinationSaleBillAction)OwningForm.Action).GetCustomerCodeByBtype(rowData.GetValue<string>("typeid"), ((CombinationSaleBillForm)OwningForm).Btype.Value.ToString());
                    else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                        rowData["customercode"] = ((RetailBillAction)OwningForm.Action).GetCustomerCodeByBtype(rowData.GetValue<string>("typeid"), ((RetailBillForm)OwningForm).Btype.Value.ToString());

                }
                else
                    rowData["customercode"] = "";

                // Price detail and rule ids are zeroed and the source set to a promotion label, so
                // the gift price is tied to no price rule.
                rowData["pricedetailid"] = 0;
                rowData["priceruleid"] = 0;
                rowData["pricesource"] = "促销活动";
                // For example munit "box", munitrate 12.50 and unit "pcs" give "1 box = 12.5 pcs";
                // the format drops trailing zeros, and a missing rate counts as 1.
                rowData["conversionrelationship"] = string.Format("1 {0} = {1} {2}", rowData.GetValue<string>("munit", ""), rowData.GetValue<decimal>("munitrate", 1).ToString("0.########"), rowData.GetValue<string>("unit", ""));
                rowData["ispromogift"] = "1";  //标记此商品是促销赠送商品

                rowData["promotype"] = 2;


                // Only sale and retail bills get virtual quantity and header employee info here;
                // combination sale bills skip this step.
                if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
                {
                    var action = (OwningForm.Action as SaleBillAction);
                    if (action != null)
                    {
                        action.GetColumnVirtualQty(grid, rowData);
                        action.AddEmployeeInfo<SaleBillForm, SaleBillServiceProxy>(rowData, ((EditControl)action.Pack.Employee).Value.ToString());
                    }
                }
                else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                {
                    var action = (OwningForm.Action as RetailBillAction);
                    if (action != null)
                    {
                        action.GetColumnVirtualQty(grid, rowData);
                        action.AddEmployeeInfo<RetailBillForm, RetailBillServiceProxy>(rowData, ((EditControl)action.Pack.Employee).Value.ToString());
                    }
                }

                // Tax takes the product's default sale rate only on sale or sale-return grid
                // types; on retail the rate was set to null in GetDefaultPromoDetail, so the tax
                // already on the row stays.
                if (rowData.GetValue<string>("saledefaultrate", "") != "" && rowData.GetValue<string>("saledefaultrate", "") != null && (UserConfig.Gridtype == (int)GridType.Gridtype.GridtypeSale || UserConfig.Gridtype == (int)GridType.Gridtype.GridtypeSaleReturn))
                    rowData["tax"] = rowData.GetValue<decimal>("saledefaultrate");

                // In combination mode, combination products go to the current grid and are queued
                // for total recalculation. Standalone items go to both the detail grid and the
                // current grid, and components go only to the detail grid. A sale bill's detail
                // grid is the current grid, so its standalone items are added once. Rows whose
                // iscombinationproduct is neither 0 nor 1 are not added.
                if (IsCombination)
                {
                    if (rowData.GetValue<int>("iscombinationproduct", 0).Equals(1))
                    {
                        combinationList.Add(rowData);
                        AppendDataToGrid(GridCalcRunner, rowData, grid);
                    }
                    else if (rowData.GetValue<int>("iscombinationproduct", 0).Equals(0))
                    {
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("combinationptypeid", string.Empty)))
                        {
                            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction") //组合零售
                            {
                                AppendDataToGrid(GridCalcRunner, rowData, ((RetailBillForm)OwningForm).Grid);
                            }
                            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            {
                                AppendDataToGrid(GridCalcRunner, rowData, ((CombinationSaleBillForm)OwningForm).Grid);
                            }
                            AppendDataToGrid(GridCalcRunner, rowData, grid);
                        }
                        else
                        {
                            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
                            {
                                AppendDataToGrid(GridCalcRunner, rowData, ((RetailBillForm)OwningForm).Grid);
                            }
                            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
                            {
                                AppendDataToGrid(GridCalcRunner, rowData, ((CombinationSaleBillForm)OwningForm).Grid);
                            }
                        }
                    }
                }
                else { 

                    // Outside combination mode, combination products are only queued and never
                    // added to a grid; all other rows go to the current grid.
                    if (rowData.GetValue<int>("iscombinationproduct", 0).Equals(1))
                    {
                        combinationList.Add(rowData);
                    }
                    else
                        AppendDataToGrid(GridCalcRunner, rowData, grid);
                    
                }

            }
            //组合商品合计字段变化
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction" && combinationList != null && IsCombination)
            {
                // Retail bills recalculate combination tax totals only in combination mode, while
                // combination sale bills do so in either mode.
                foreach (object obj in combinationList)
                {
                    var _rowData = (IHashObject)obj;
                    ((RetailBillAction)OwningForm.Action).CombinationCalcRunner.CombinationTaxTotalChange(_rowData, 0);
                }
            }
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction" && combinationList != null)
            {
                foreach (object obj in combinationList)
                {
                    var _rowData = (IHashObject)obj;
                    ((CombinationSaleBillAction)OwningForm.Action).CombinationCalcRunner.CombinationTaxTotalChange(_rowData, 0);
                }
            }
        }

        /// <summary>
        /// Appends one row and reruns the bill's column calculations on the grid's own copy of it,
        /// read back from the last index, so that the grid's copy is what gets changed.
        /// </summary>
        private void AppendDataToGrid(GridCalcRunnerNew GridCalcRunner, IHashObject rowData, DataGrid grid)
        {
            MakeNullTax(rowData, grid);
            grid.AppendRowData(rowData);

            int _rowIndex = grid.RecordCount - 1;
            IHashObject _rowData = grid.GetRowData(_rowIndex);
            // Quantity and then amount are recalculated only for standalone items and combination
            // products; components get only the assistant unit.
            if (string.IsNullOrEmpty(rowData.GetValue<string>("combinationptypeid")) || rowData.GetValue<int>("iscombinationproduct") == 1)
            {
                GridCalcRunner.QtyChange(_rowData);
                GridCalcRunner.NTotalChange(_rowData);
            }
            GridCalcRunner.SetAssistantUnit(_rowData);
            _rowData["isgift"] = 1;
            // The recalculated copy, with isgift set, is written back and the new row selected
            // before the bill's account column is filled.
            grid.ModifyRowData(_rowIndex, _rowData, true);
            grid.SelectedRowIndex = _rowIndex;
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction")
            {
                ((SaleBillAction)OwningForm.Action).GetColumnAccount(grid, _rowData);
            }
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                ((CombinationSaleBillAction)OwningForm.Action).GetColumnAccount(grid, _rowData);
            }
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
            {

                ((RetailBillAction)OwningForm.Action).GetColumnAccount(grid, _rowData);
            }
        }

        /// <summary>
        /// Clears the tax value when the grid has no tax column, so a grid without one gets no tax;
        /// a null grid is left unchanged.
        /// </summary>
        private void MakeNullTax(IHashObject _rowData, DataGrid grid)
        {
            if(grid != null)
            {
                if(grid.FindColumn("tax") == null)
                    _rowData["tax"] = null; 
            }
        }

        protected override IHashObject GetRuleData()
        {
            // Initialize is called when TargetAction is null so that the dialog lookup below has a
            // value to check.
            if (TargetAction == null)
            {
                Initialize();
            }
            var dialog = TargetAction as BuyOverHandselGifShowAction;
            // A non-empty selection in the promotion dialog wins; otherwise the default rule is
            // fetched from the server using the page parameters.
            if (dialog != null && dialog.SelectedRowData != null && dialog.SelectedRowData.Count > 0)
            {
                return dialog.SelectedRowData;
            }

            BuyOverHandselGifShowServiceProxy service = new BuyOverHandselGifShowServiceProxy();
            IHashObject resultInfo = service.GetRuleData(PageParams);
            return GetDefaultPromoDetail(service, resultInfo);
        }

        private IHashObject GetDefaultPromoDetail(BuyOverHandselGifShowServiceProxy service, IHashObject info)
        {
            // Only details at the reached tier are gift candidates; a total of -1 means no tier
            // was reached, so normally none match.
            decimal saleTotal = GetMathcedSaleTotal(info);

            HashObjectList ptypeList = new HashObjectList();
            IList details = info == null ? new ArrayList() : info.GetValue<IList>("details");
            // giftstype acts as a cap on how many products are taken: each match lowers it by one
            // and matching stops at zero. For example a cap of 2 with three details at the matched
            // tier adds only the first two.
            int giftsType = info == null ? 0 : info.GetValue<int>("giftstype");
            foreach (IHashObject detail in details)
            {
                if (detail.GetValue<decimal>("buytotal") == saleTotal && giftsType > 0)
                {
                    // Product info is fetched per gift, and the promotion supplies discount,
                    // amount (othertotal), quantity and the detail id.
                    IHashObject product = service.GetSelGifInfo(detail.GetValue<string>("ptypeid"));
                    product["discount"] = 1;
                    product["ntotal"] = detail.GetValue<decimal>("othertotal");
                    product["qty"] = detail.GetValue<decimal>("qty");
                    product["isgift"] = 1;
                    product["base"] = info.GetValue<string>("fullname", string.Empty) + "送赠品";
                    product["id"] = detail.GetValue<string>("id");
                    // Non-retail pages copy the detail's default sale rate; retail pages set it to
                    // null so doRetailData leaves the existing tax.
                    if (PageParams.GetValue<string>("isretail") != "1")
                    {
                        product["saledefaultrate"] = detail.GetValue<string>("saledefaultrate");
                    }
                    else
                    {
                        product["saledefaultrate"] = null; //这样原有的不会变
                    }
                    giftsType--;
                    ptypeList.Add(product);
                }
            }
            IHashObject rule = new HashObject();
            rule["ptypelist"] = ptypeList;
            return rule;
        }


        /// <summary>
        /// Walks the details in list order and returns the buytotal of the last tier not above
        /// totalmoney, which assumes tiers rise by buytotal. For example tiers 100, 200 and 300
        /// with totalmoney 250 give 200.
        /// </summary>
        private decimal GetMathcedSaleTotal(IHashObject info)
        {
            if (info == null)
            {
                return -1;
            }
            decimal totalMoney = info.GetValue<decimal>("totalmoney");
            IList rows = info.GetValue<IList>("details");
            decimal lastBuytotal = 0;
            for (int index = 0; index < rows.Count; index++)
            {
                IHashObject row = rows[index] as IHashObject;
                // A first tier already above the total means no tier is reached, so -1 is
                // returned; a null info also returns -1.
                if (index == 0 && row.GetValue<decimal>("buytotal") > totalMoney)
                {
                    return -1;
                }
                if (row.GetValue<decimal>("buytotal") > totalMoney)
                {
                    return lastBuytotal;
                }
                lastBuytotal = row.GetValue<decimal>("buytotal");
            }

            // When every tier is within the total, the last tier is returned; an empty detail list
            // returns 0.
            return lastBuytotal == 0 && rows.Count > 0 ? (rows[rows.Count - 1] as IHashObject).GetValue<decimal>("buytotal") : lastBuytotal;
        }



    }
}
