/*
 * Applies a threshold special-price promotion to the lines of an open sale, retail or combination
 * sale bill. PromoDetailsExecuteResult fetches the rule data and picks the grid and calculation
 * runner that match the owning action. For each rule detail it works out how many units of that
 * product get the special price. doCalculateStyleForPtypeToDoPrice, or DoGridData when serial
 * numbers are managed, walks the bill lines of that product and prices whole lines. The line where
 * the quantity runs out is split into a priced part and an appended remainder at its old price. In
 * combination mode CombinationPtypePromo and AppendDetailData keep the combination grid and the
 * detail grid in step with each change.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaClient.Plug;
using CarpaServer.PromoForBill.Proxy;
using Galbenia.Windows.Controls;
using SelneFen.Vch;
using IList = System.Collections.IList;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// 满额特价
    /// </summary>
    public class EnoughSpecialPricePager : PromoTypeExecuteBasePager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParams">参数</param>
        /// <param name="listParams">活动信息</param>
        public EnoughSpecialPricePager(IHashObject pageParams, PromoListReturnParams listParams)
            : base(pageParams, listParams)
        { }
        /// <summary>
        /// 类型
        /// </summary>
        public override PromoType PromoType
        {
            get { return PromoType.EnoughSpecialPrice; }
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void PromoDetailsExecuteResult(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This pager supplies the rule data: the row chosen in its display dialog when there is
            // one, otherwise a server lookup with its page params.
            var data = this.GetRuleData();
            // Starts from a runner built with null and replaces it only when the action's runtime
            // type name equals one of the three listed names; GetType().ToString() gives the full
            // name of the concrete type, so a subclass of these actions keeps the fallback runner.
            GridCalcRunnerNew GridCalcRunner = new GridCalcRunnerNew(null);
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction") GridCalcRunner = (OwningForm.Action as SaleBillAction).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction") GridCalcRunner = (OwningForm.Action as RetailBillAction).GridCalcRunner;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction") GridCalcRunner = (OwningForm.Action as CombinationSaleBillAction).GridCalcRunner;
            DataGrid grid = null;
            // The grid stays null for any other action type. A retail bill uses its combination
            // grid instead of the main grid when IsCombination is set, and a combination sale bill
            // always uses its combination grid.
            if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.SaleBillAction") grid = (OwningForm as SaleBillForm).Grid;
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.RetailBillAction")
            {
                var retail = OwningForm as RetailBillForm;
                grid = retail.Grid;
                if (IsCombination)
                {
                    grid = retail.GridCombination;
                }
            }
            else if (OwningForm.Action.GetType().ToString() == "CarpaClient.Vch.CombinationSaleBillAction")
            {
                grid = (OwningForm as CombinationSaleBillForm).GridCombination;
            }
            // Bill lines come from the saved form data, from "details" or, in combination mode,
            // "detailscombination"; a line's index in this list is used as the grid row index when
            // the line is modified.
            var rowData = OwningForm.SaveData();
            var detailLists = rowData.GetValue<IList>("details");
            var ptypes = data.GetValue<IHashObject>("ptypeinfo").GetValue<IList>("details");
            if (IsCombination)
            {
                ptypes = data.GetValue<IHashObject>("ptypeinfo").GetValue<IList>("detailscombination");
                detailLists = rowData.GetValue<IList>("detailscombination");
            }
            // With no rule details nothing is priced, but the promotion message and the
            // combination refresh below still run.
            var details = data.GetValue<IList>("details");
            if (details != null)
                if (details.Count > 0)
                {
                    foreach (IHashObject item in details)
                    {
                        var totalqty = item.GetValue<decimal>("totalqty");
                        var buyqty = item.GetValue<decimal>("buyqty");
                        var typeid = item.GetValue<string>("typeid");
                        var otherTotal = item.GetValue<decimal>("othertotal");
                        // The reach condition decides how many units get the special price. With
                        // totalqty 10 and buyqty 6, "达标让利" prices 6 units, "超标让利" prices the 4
                        // beyond buyqty, and any other value prices all 10.
                        if (data.GetValue<string>("reachcondition") == "达标让利")
                        {
                            doCalculateStyleForPtypeToDoPrice(buyqty, typeid, otherTotal, detailLists, grid, GridCalcRunner, data.GetValue<string>("reachcondition"));
                        }
                        else if (data.GetValue<string>("reachcondition") == "超标让利")
                        {
                            doCalculateStyleForPtypeToDoPrice(totalqty - buyqty, typeid, otherTotal, detailLists, grid, GridCalcRunner, data.GetValue<string>("reachcondition"));
                        }
                        else
                        {
                            doCalculateStyleForPtypeToDoPrice(totalqty, typeid, otherTotal, detailLists, grid, GridCalcRunner, data.GetValue<string>("reachcondition"));
                        }
                    }
                }
            // promoDesc is taken from the rule data only after all lines have been priced.
            promoDesc = data.GetValue<string>("promotionmsg");
            //扣减组合商品总数量
            if (IsCombination)
            {
                CarpaClient.Vch.CombinationSaleBillAction combinationSaleBillAction;
                CarpaClient.Vch.RetailBillAction retailBillAction;
                // The owning action's DoRefreashAccountQty handler is called directly with a new
                // MenuItem as sender, once, after all lines have been repriced.
                if (this.OwningForm.Action is CarpaClient.Vch.CombinationSaleBillAction)
                {
                    combinationSaleBillAction = this.OwningForm.Action as CarpaClient.Vch.CombinationSaleBillAction;
                    if (combinationSaleBillAction != null)
                    {
                        combinationSaleBillAction.DoRefreashAccountQty(new MenuItem(), EventArgs.Empty);
                    }
                }
                else if(this.OwningForm.Action is CarpaClient.Vch.RetailBillAction)
                {
                    retailBillAction = this.OwningForm.Action as CarpaClient.Vch.RetailBillAction;
                    if (retailBillAction != null)
                    {
                        retailBillAction.DoRefreashAccountQty(new MenuItem(), EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Spends calQty, the number of units that get othertotal as their discounted price, over
        /// the lines of product ptypeid in grid order. Lines that CheckDetailCanPromotion rejects
        /// are skipped, and the method returns as soon as calQty is exactly 0. Without serial
        /// management the split is done inline; with it each matching line goes through DoGridData,
        /// which splits by serial number.
        /// </summary>
        private void doCalculateStyleForPtypeToDoPrice(decimal calQty, string ptypeid, decimal othertotal, IList gridData, DataGrid grid, CarpaClient.Vch.GridCalcRunnerNew GridCalcRunner, string reachCondition)
        {
            int i;
            IHashObject rowData;
            if (!UserConfig.mngSerial)
            {
                for (i = 0; i < gridData.Count; i++)
                {
                    if (calQty == 0) return;
                    rowData = (IHashObject)gridData[i];
                    if (!CheckDetailCanPromotion(rowData)) continue;
                    if (rowData.GetValue<string>("typeid") == ptypeid)
                    {
                        IHashObject oldRowData = new HashObject();
                        decimal qty = rowData.GetValue<decimal>("qty");
                        // A line larger than what is left is split. Example: calQty 5 and lines of
                        // qty 3 and 4; the first is priced whole, leaving 2, then the second
                        // becomes a priced line of 2 plus an appended line of 2 at its previous
                        // price.
                        if (qty > calQty)
                        {
                            // The deep clone is taken before any change, so the remainder keeps
                            // the original price and fields and only its qty is reduced.
                            oldRowData = rowData.Clone(true);
                            rowData["qty"] = calQty;
                            // QtyChange runs before the price is set so amounts are first
                            // recomputed for the reduced quantity; NDiscountPriceChange then
                            // recomputes them for the special price.
                            GridCalcRunner.QtyChange(rowData);
                            rowData["ndiscountprice"] = othertotal;
                            GridCalcRunner.NDiscountPriceChange(rowData);
                            // These fields mark the line as priced by the promotion and clear its
                            // price-rule references; DoGridData sets the same values.
                            rowData["pricedetailid"] = 0;
                            rowData["priceruleid"] = 0;
                            rowData["pricesource"] = "促销活动";
                            rowData["promotype"] = 2;
                            grid.ModifyRowData(i, rowData, true);
                            CombinationPtypePromo(rowData);
                            oldRowData["qty"] = qty - calQty;
                            if (IsCombination)
                            {
                                // In combination mode the remainder, which was cloned with the
                                // parent's pindexid, gets its own id built from typeid, the line
                                // position plus one and a millisecond timestamp.
                                oldRowData["pindexid"] = oldRowData.GetValue<string>("typeid") + "_" + (i + 1).ToString() + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
                            }
                            GridCalcRunner.QtyChange(oldRowData);
                            grid.AppendRowData(oldRowData);
                            AppendDetailData(oldRowData);
                            // After a split nothing is left to price, so later lines are not
                            // visited.
                            return;
                        }
                        else
                        {
                            rowData["ndiscountprice"] = othertotal;
                            rowData["pricedetailid"] = 0;
                            rowData["priceruleid"] = 0;
                            rowData["pricesource"] = "促销活动";
                            rowData["promotype"] = 2;
                            GridCalcRunner.NDiscountPriceChange(rowData);
                            grid.ModifyRowData(i, rowData, true);
                            CombinationPtypePromo(rowData);
                            // A line that fits is priced whole and its qty is subtracted from
                            // calQty; a line with negative qty thus raises calQty by its size.
                            calQty = calQty - qty;
                        }
                    }
                }
            }
            else//有序列号
            {
                // With serial goods and one of the two named conditions, lines are priced in two
                // passes by sign: "达标让利" takes lines with positive qty first, "超标让利" takes
                // non-positive lines first. Otherwise one pass in grid order is made.
                if (HasSerialGoods && (reachCondition == "达标让利" || reachCondition == "超标让利"))
                {
                    if (reachCondition == "达标让利")
                    {
                        for (i = 0; i < gridData.Count; i++)
                        {
                            if (calQty == 0) return;
                            rowData = (IHashObject)gridData[i];
                            if (!CheckDetailCanPromotion(rowData)) continue;
                            if (rowData.GetValue<string>("typeid") == ptypeid && IsPositiveNumber(rowData.GetValue<decimal>("qty")))
                            {
                                DoGridData(rowData, ref calQty, GridCalcRunner, othertotal, grid, i);
                            }
                        }
                        for (i = 0; i < gridData.Count; i++)
                        {
                            if (calQty == 0) return;
                            rowData = (IHashObject)gridData[i];
                            if (!CheckDetailCanPromotion(rowData)) continue;
                            if (rowData.GetValue<string>("typeid") == ptypeid && !IsPositiveNumber(rowData.GetValue<decimal>("qty")))
                            {
                                DoGridData(rowData, ref calQty, GridCalcRunner, othertotal, grid, i);
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < gridData.Count; i++)
                        {
                            if (calQty == 0) return;
                            rowData = (IHashObject)gridData[i];
                            if (!CheckDetailCanPromotion(rowData)) continue;
                            if (rowData.GetValue<string>("typeid") == ptypeid && !IsPositiveNumber(rowData.GetValue<decimal>("qty")))
                            {
                                DoGridData(rowData, ref calQty, GridCalcRunner, othertotal, grid, i);
                            }
                        }
                        for (i = 0; i < gridData.Count; i++)
                        {
                            if (calQty == 0) return;
                            rowData = (IHashObject)gridData[i];
                            if (!CheckDetailCanPromotion(rowData)) continue;
                            if (rowData.GetValue<string>("typeid") == ptypeid && IsPositiveNumber(rowData.GetValue<decimal>("qty")))
                            {
                                DoGridData(rowData, ref calQty, GridCalcRunner, othertotal, grid, i);
                            }
                        }
                    }
                }
                else
                {
                    for (i = 0; i < gridData.Count; i++)
                    {
                        if (calQty == 0) return;
                        rowData = (IHashObject)gridData[i];
                        if (!CheckDetailCanPromotion(rowData)) continue;
                        if (rowData.GetValue<string>("typeid") == ptypeid)
                        {
                            DoGridData(rowData, ref calQty, GridCalcRunner, othertotal, grid, i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prices one line on the serial-managed path and lowers calQty through the ref parameter
        /// by the units priced. A line with serials is split only at whole units: with calQty below
        /// 1 it is left alone and calQty is unchanged, otherwise calQty is truncated. Example: qty
        /// 5 with five serials and calQty 2.5 gives a priced line of 2 with the first two serials,
        /// an appended line of 3 with the last three, and 0.5 left.
        /// </summary>
        private void DoGridData(IHashObject rowData, ref decimal calQty, CarpaClient.Vch.GridCalcRunnerNew GridCalcRunner, decimal othertotal, DataGrid grid, int index)
        {
            IHashObject oldRowData = new HashObject();
            decimal qty = rowData.GetValue<decimal>("qty");
            if (qty > calQty)
            {
                bool hasSerial = !string.IsNullOrEmpty(rowData.GetValue<string>("serial"));
                if (hasSerial && calQty < 1)
                    return;
                decimal tempQty = hasSerial ? (int)calQty : calQty;
                // The clone is taken before qty and serial are cut, so the remainder below starts
                // from the full serial list.
                oldRowData = rowData.Clone(true);
                rowData["qty"] = tempQty;
                rowData = SplitRowDataSerial(rowData, (int)tempQty, 0);
                GridCalcRunner.QtyChange(rowData);
                rowData["ndiscountprice"] = othertotal;
                GridCalcRunner.NDiscountPriceChange(rowData);
                rowData["pricedetailid"] = 0;
                rowData["priceruleid"] = 0;
                rowData["pricesource"] = "促销活动";
                rowData["promotype"] = 2;
                grid.ModifyRowData(index, rowData, true);
                CombinationPtypePromo(rowData);
                oldRowData["qty"] = qty - tempQty;
                // The remainder keeps the serials after the first tempQty, so the two lines share
                // none.
                oldRowData = SplitRowDataSerial(oldRowData, (int)(qty - tempQty), (int)tempQty);
                GridCalcRunner.QtyChange(oldRowData);
                if (IsCombination)
                {
                    // Unlike the inline path, the new pindexid uses the grid's record count plus
                    // one instead of the line position.
                    oldRowData["pindexid"] = oldRowData.GetValue<string>("typeid") + "_" + (grid.RecordCount + 1).ToString() + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
                }
                grid.AppendRowData(oldRowData);
                AppendDetailData(oldRowData);
                calQty = calQty - tempQty;
            }
            else
            {
                rowData["ndiscountprice"] = othertotal;
                rowData["pricedetailid"] = 0;
                rowData["priceruleid"] = 0;
                rowData["pricesource"] = "促销活动";
                rowData["promotype"] = 2;
                GridCalcRunner.NDiscountPriceChange(rowData);
                grid.ModifyRowData(index, rowData, true);
                CombinationPtypePromo(rowData);
                calQty = calQty - qty;
            }
        }
        /// <summary>
        /// 对组合商品所属商品进行扣减
        /// </summary>
        /// <param name="rowData"></param>
        private void CombinationPtypePromo(IHashObject rowData)
        {
            // Only in combination mode: passes the repriced line's pindexid, or an empty string
            // when it has none, to CombinationPtypeQtyChange and the line itself to
            // CombinationTaxTotalChange, each with 0, on the retail or combination sale action's
            // combination runner.
            if (!IsCombination) return;
            if (OwiningAction is RetailBillAction)
            {
                (OwningForm.Action as RetailBillAction).CombinationCalcRunner.CombinationPtypeQtyChange(rowData.GetValue<string>("pindexid", string.Empty), 0);
                (OwningForm.Action as RetailBillAction).CombinationCalcRunner.CombinationTaxTotalChange(rowData, 0);
            }
            else if (OwiningAction is CombinationSaleBillAction)
            {
                (OwningForm.Action as CombinationSaleBillAction).CombinationCalcRunner.CombinationPtypeQtyChange(rowData.GetValue<string>("pindexid", string.Empty), 0);
                (OwningForm.Action as CombinationSaleBillAction).CombinationCalcRunner.CombinationTaxTotalChange(rowData, 0);
            }
        }
        /// <summary>
        /// Adds a split-off remainder to the owning action's main grid in combination mode. A
        /// combination product is expanded into one row per component from GetCombinationPtypeInfo,
        /// each appended through LoopGoodsNumberRunner; any other line is appended as it is.
        /// </summary>
        private void AppendDetailData(IHashObject combinationRowData)
        {
            if (!IsCombination) return;
            IList list;
            HashObjectList objectList;
            HashObject menuRowData;
            if (combinationRowData.GetValue<int>("iscombinationproduct", 0).Equals(1))//判断组合商品
            {
                list = GetCombinationPtypeInfo(combinationRowData);
                foreach (IHashObject menuRow in list)
                {
                    objectList = new HashObjectList();
                    menuRowData = new HashObject();
                    if (OwiningAction is RetailBillAction)
                    {
                        menuRowData = (OwningForm.Action as RetailBillAction).ToRowData(menuRow);
                    }
                    else if (OwiningAction is CombinationSaleBillAction)
                    {
                        menuRowData = (OwningForm.Action as CombinationSaleBillAction).ToRowData(menuRow);
                    }
                    // Each component row shares the parent's pindexid and takes its qty from the
                    // component's combinationqty, recomputed by QtyChange before the promotion
                    // fields are copied.
                    menuRowData["pindexid"] = combinationRowData.GetValue<string>("pindexid");
                    menuRowData["qty"] = menuRow.GetValue<decimal>("combinationqty");
                    if (OwiningAction is RetailBillAction)
                    {
                        (OwningForm.Action as RetailBillAction).GridCalcRunner.QtyChange(menuRowData);
                    }
                    else if (OwiningAction is CombinationSaleBillAction)
                    {
                        (OwningForm.Action as CombinationSaleBillAction).GridCalcRunner.QtyChange(menuRowData);
                    }
                    menuRowData["base"] = combinationRowData.GetValue<string>("base");
                    menuRowData["promotype"] = combinationRowData["promotype"];
                    menuRowData["pricesource"] = combinationRowData["pricesource"];
                    // A parent without a discount value gives its components a discount of 1.
                    menuRowData["discount"] = combinationRowData.GetValue<decimal>("discount", 1);//折扣
                    // The parent's ntotal is shared out by totalrate: ntotal 100 and totalrate 0.4
                    // give a discounttotal of 40, which DiscountTotalChange then applies.
                    menuRowData["discounttotal"] = combinationRowData.GetValue<decimal>("ntotal") * menuRow.GetValue<decimal>("totalrate");
                    objectList.Add(menuRowData);
                    if (OwiningAction is RetailBillAction)
                    {
                        (OwningForm.Action as RetailBillAction).GridCalcRunner.DiscountTotalChange(menuRowData);
                        LoopGoodsNumberRunner.Run((OwningForm.Action as RetailBillAction).Form.Grid, objectList, (OwningForm.Action as RetailBillAction).Pack, null);
                    }
                    else if (OwiningAction is CombinationSaleBillAction)
                    {
                        (OwningForm.Action as CombinationSaleBillAction).GridCalcRunner.DiscountTotalChange(menuRowData);
                        LoopGoodsNumberRunner.Run((OwningForm.Action as CombinationSaleBillAction).Form.Grid, objectList, (OwningForm.Action as CombinationSaleBillAction).Pack, null);
                    }
                }
            }
            else
            {
                if (OwiningAction is RetailBillAction)
                {
                    (OwningForm.Action as RetailBillAction).Form.Grid.AppendRowData(combinationRowData);
                }
                else if (OwiningAction is CombinationSaleBillAction)
                {
                    (OwningForm.Action as CombinationSaleBillAction).Form.Grid.AppendRowData(combinationRowData);
                }
            }
        }
        /// <summary>
        /// 返回切割后的序列号
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="length">长度</param>
        /// <param name="startIndex">起始位置</param>
        /// <returns></returns>
        public Carpa.Collections.IHashObject SplitRowDataSerial(IHashObject rowData, int length, int startIndex)
        {
            // Keeps length serials starting at startIndex, rejoined with the separator character;
            // serials a, b, c with length 2 and startIndex 1 keep b and c. An empty serial returns
            // the row untouched, length 0 stores an empty serial, and a range past the end throws
            // inside the loop and is caught, so the row keeps its whole serial. The row passed in
            // is changed and returned.
            var serial = rowData.GetValue<string>("serial");
            if (string.IsNullOrEmpty(serial))
                return rowData;
            var serials = serial.Split(new char[] { 'я' });
            var returnSerial = string.Empty;
            try
            {
                for (int i = startIndex; i < (startIndex + length); i++)
                    returnSerial += i == startIndex + length - 1 ? serials[i] : serials[i] + "я";
                rowData["serial"] = returnSerial;
                return rowData;
            }
            catch
            {
                return rowData;
            }
        }

        /// <summary>
        /// 打开展示界面
        /// </summary>
        /// <returns></returns>
        protected override PageAction PageAction()
        {
            // This show action is the page whose SelectedRowData GetRuleData prefers.
            return ObjectFactory.Create<PageAction>(typeof(EnoughSpecialPriceShowAction));
        }

        /// <summary>
        /// 匹配条件达标满额特价
        /// </summary>
        /// <returns></returns>
        protected override IHashObject GetRuleData()
        {
            // Initialize runs only when there is no target action yet.
            if (TargetAction == null)
            {
                Initialize();
            }
            var _action = TargetAction as EnoughSpecialPriceShowAction;
            // A non-empty row chosen in the show dialog is returned as is; otherwise the rule
            // comes from the server for the current page params, and those params are copied into
            // the result.
            if (_action != null && _action.SelectedRowData != null && _action.SelectedRowData.Count > 0)
            {
                return _action.SelectedRowData;
            }
            EnoughSpecialPriceShowServiceProxy serviceProxy = new EnoughSpecialPriceShowServiceProxy();
            var result = serviceProxy.GetRuleData(PageParams);
            PageParams.CopyTo(result);
            return result;
        }
    }
}
