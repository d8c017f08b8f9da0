/*
 * Handles item entry and row arithmetic for a goods bill. Double-clicking a price or discount cell
 * opens a selector, and its result is written back into the row and recalculated. A scanned code
 * is looked up through a service and pasted into one of two grids. GridSelector_SetParams must
 * succeed first, because it fills the Ktype and B-side ids. Per-goods, per-color supply states in
 * _SupplyState set row background colors. The Calc_ methods derive each row's totals in a fixed
 * chain: quantity sum, total, discount, bargain, tax.
 */
#region

using System;
using SelneFen.vch;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaServer.vch.Proxy;

#endregion

namespace CarpaClient.vch
{
    public partial class GoodsBillBase : IGoodsBill
    {
        public virtual void OnPriceDiscountDoubleClick(object sender, EventArgs e)
        {
            var field = (sender as Column).DataField;
            var bCanListPrice = ((GamlContext)_BillForm.ServerContext).VariableExists("CanSelectPrice");
            var bCanListDiscount = ((GamlContext)_BillForm.ServerContext).VariableExists("CanSelectDiscount");
                
            var CurGrid = (sender as Column).OwningGrid as DressGrid;
            // && binds tighter than ||. The handler quits if the grid is disabled or read-only, or
            // if the bill-level Preferential value is set and not zero.
            if (CurGrid.IsEnabled == false || CurGrid.IsReadOnly == true || _BillForm.Preferential.Value != null && Convert.ToDecimal(_BillForm.Preferential.Value) != 0) return;
            //草稿
            if (_BillData.GetValue<string>("draft") == "4") return;
            if (!string.IsNullOrEmpty((sender as Column).ReplaceText)) return;
            // Only the grid currently registered in _StockQty_Control["Grid"] may open the
            // selector.
            if (CurGrid != (_StockQty_Control["Grid"] as DressGrid)) return;

            var RowData = CurGrid.SelectedRowData;
            if (RowData == null || !RowData.ContainsKey("typeid")) return;

            // In detail mode with allot codes, a row with a positive packid is deliberately left
            // untouched by the double-click.
            if (CurGrid.DisplayMode == DressDisplayMode.Detail && CurGrid.UseAllotCode && RowData.ContainsKey("packid") && !string.IsNullOrEmpty(RowData.GetValue<string>("packid")) && RowData.GetValue<int>("packid") > 0)
            {
                
            }
            else
            {
                var column = sender as Column;
                if (!column.IsVisible) return;
                // A read-only or disabled price or discount column stays blocked only when its
                // context variable is absent. When the variable exists, its boolean value decides,
                // through the mode checks below.
                if ((!column.IsEnabled || column.IsReadOnly) && field == "price" && !bCanListPrice) return;
                if ((!column.IsEnabled || column.IsReadOnly) && field == "discount" && !bCanListDiscount) return;

                // An empty mode means this bill type has no price or discount selector for this
                // field, so nothing opens.
                var vchPriceDiscountMode = VchUtils.GetVchPriceDiscountMode(_VchType, field);
                if (string.IsNullOrEmpty(vchPriceDiscountMode)) return;
                // Price-type modes (SR, B) are refused when CanSelectPrice exists and is false.
                // Discount-type modes (D, K) are refused when CanSelectDiscount exists and is
                // false. The checks depend on the mode string, not on the clicked field.
                if ((vchPriceDiscountMode == "SR" || vchPriceDiscountMode == "B") && (bCanListPrice != false) && !(bool)((GamlContext)_BillForm.ServerContext)["CanSelectPrice"])
                {
                    return;
                }
    
                if ((vchPriceDiscountMode == "D" || vchPriceDiscountMode == "K") && (bCanListDiscount != false) && !(bool)((GamlContext)_BillForm.ServerContext)["CanSelectDiscount"])
                {
                    return;
                }
                // The goods id is prefixed to the mode. For example, typeid "00012" with mode "D"
                // is sent as "00012,D" together with "R".
                vchPriceDiscountMode = RowData.GetValue<string>("typeid") + "," + vchPriceDiscountMode;
                
                SelectorUtils.NoControlCallSelector(CurGrid, delegate(DressDataGridEventArgs eventargs)
                {
                    // Query-mode callbacks and any action other than Add or Modify are ignored, so
                    // only a confirmed selection changes the row.
                    if (eventargs.InQueryMode) return;
                    switch (eventargs.Action)
                    {
                        case DressActionMode.Add:
                        case DressActionMode.Modify:
                        RowData = eventargs.ModifyData as IHashObject;
                        CurGrid.Focus();
                        // A price selection passes modifyPrice true, so discountprice is rebuilt
                        // from price × discount. For a discount selection, the returned
                        // discountprice is kept, and only the totals follow from it.
                        if (field == "price")
                        {
                            Calc_AllTotal(RowData, true);
                        }
                        else
                        {
                            Calc_AllTotal(RowData);
                        }
                        
                        // The row is written back after recalculation so the grid shows the
                        // derived totals, not the raw selector values.
                        CurGrid.ModifyRowData(eventargs.RowIndex, RowData);
                        break;
                    }
                }, "R", vchPriceDiscountMode, "");
            }
        }

        public virtual void OnGridEntryCode(object sender, EventArgs e, int type)
        {
            // With EntryQtyAfterCode on, non-unique entry of type 0 moves focus to the quantity
            // box and returns without processing the code.
            if (((GamlContext)_BillForm.ServerContext).VariableExists("EntryQtyAfterCode") && Convert.ToBoolean(((GamlContext)_BillForm.ServerContext)["EntryQtyAfterCode"]))
            {
                if (type == 0 && _BillForm.CbUnique.IsChecked != true)
                {
                    _BillForm.EntryCodeQty1.Focus();
                    return;
                }
            }

            var entryCode = (sender as TextEdit);
            entryCode.IsTabOnEnter = false;
            // The sender's name picks the target: "EntryCode" feeds Grid, and any other name feeds
            // Grid2. The matching quantity box is chosen the same way below.
            var CurGrid = entryCode.Name.ToString() == "EntryCode" ? _BillForm.Grid : _BillForm.Grid2;
            
            string strEntryCode = AppUtils.ConvertToDBCCase(entryCode.Text.Trim());
            // An empty entry moves the user into the grid's usercode column instead of looking
            // anything up. Any exception while selecting is swallowed, and Enter-to-tab is turned
            // back on.
            if (string.IsNullOrEmpty(strEntryCode))
            {
                try
                {
                    // When RowCount equals RecordCount, the last record is selected. Otherwise
                    // index RecordCount, the first index past the records, is selected.
                    if (CurGrid.RowCount == CurGrid.RecordCount)
                        CurGrid.SelectedRowIndex = CurGrid.RecordCount - 1;
                    else
                        CurGrid.SelectedRowIndex = CurGrid.RecordCount;
                    CurGrid.FocusSelectedRowColumn("usercode");
                }
                catch
                {
                }
                entryCode.IsTabOnEnter = true;
                return;
            }
            string strQty = entryCode.Name.ToString() == "EntryCode" ? EntryCodeQty.Text : _BillForm.EntryCodeQty2.Text;
            if (_BillForm.CbUnique.IsChecked == true)
            {
                // In unique-code mode the typed quantity is ignored. Dropdown index 0 means add
                // ("1"), and any other index means remove ("-1").
                strQty = _BillForm.DDLCodeQty.SelectedIndex == 0 ? "1" : "-1";
            }
            if (UIUtils.CheckAlert(strQty == "" || Convert.ToInt32(strQty) == 0, "请录入条码扫描数量!"))
            {
                EntryCodeQty.Focus();
                return;
            }

            // The box is cleared and refocused before the lookup, so a failed lookup still leaves
            // it ready for the next scan.
            entryCode.Text = "";
            entryCode.Focus();

            // Unique codes are checked locally. A removal needs the code already in the grid and
            // deletes it without calling the service. An addition is refused if the code was
            // already scanned. Stop before Play restarts the error sound if it is still playing.
            if (_BillForm.CbUnique.IsChecked == true)
            {
                bool isUniqueExtsi = CurGrid.IsUniqueCodeExist(strEntryCode);
                if (_BillForm.DDLCodeQty.SelectedIndex == 1)
                {
                    if (UIUtils.CheckAlert(!isUniqueExtsi, "单据中无对应的商品信息!"))
                    {
                        _BillForm.ErrorSound.Stop();
                        _BillForm.ErrorSound.Play();
                        return;
                    }
                    CurGrid.DeleteUniqueCode(strEntryCode);
                    return;
                }
                if (UIUtils.CheckAlert(isUniqueExtsi, "该唯一码已经扫描过!"))
                {
                    _BillForm.ErrorSound.Stop();
                    _BillForm.ErrorSound.Play();
                    return;
                }
            }

            var param = new HashObject();
            param["isUnique"] = _BillForm.CbUnique.IsChecked;
            param["entrycode"] = strEntryCode;
            param["selecttype"] = 1; //条码录入
            // Multi-select is requested only when the bill is not draft "4" and unique-code mode
            // is off.
            param["IsSelectMore"] = _BillData.GetValue<string>("draft", "0") != "4" && _BillForm.CbUnique.IsChecked != true; //多选 条码录入类型
            var action = new VchSelectPtypeFromCodeAction();
            var objData = action.Service.GetTypeFromEntryCode(param);
            if (UIUtils.CheckAlert(objData.GetValue<int>("returndatacount") == 0, "未找到当前条码商品!"))
            {
                _BillForm.ErrorSound.Stop();
                _BillForm.ErrorSound.Play();
                entryCode.Focus(true);
                return;
            }

            // One match is pasted directly. Several matches open a modal list with selecttype 0,
            // and the rows picked there are pasted once Ok is raised.
            if (objData.GetValue<int>("returndatacount") == 1)
            {
                OnGridEntryCode_CallService(sender, CurGrid, objData.GetValue<IList>("returndata"), Convert.ToInt32(strQty), strEntryCode);
            }
            else if (objData.GetValue<int>("returndatacount") > 1)
            {
                param["selecttype"] = 0;
                action.PageParams = param;
                action.ExecuteModal();
                // strQty and strEntryCode are captured, so the quantity used is the one read at
                // scan time.
                action.Form.Ok += delegate { OnGridEntryCode_CallService(sender, CurGrid, action.Form.Selection.SelectedRows, Convert.ToInt32(strQty), strEntryCode); };
            }
        }

        public virtual void OnGridEntryCode_CallService(object objEntryCode, DressGrid CurGrid, IList lstSelected, int nQty, string strEntryCode)
        {
            // The unique flag sent to the server is true only for unique-code additions, not
            // removals.
            bool isEntryUnique = _BillForm.CbUnique.IsChecked == true && _BillForm.DDLCodeQty.SelectedIndex == 0 ;

            var param = new HashObject();
            param["gridmode"] = CurGrid.DisplayMode;
            param["griddatafield"] = CurGrid.DataField;

            // GridSelector_SetParams adds vchtype, the Ktype and B-side ids and names, and display
            // flags to param. If it fails (an alert may already be shown), no request is sent.
            if (!GridSelector_SetParams(param)) return;

            // Bill type "24" sends the VIP card for either grid. Other types send it only for the
            // stock grid. A hidden or empty card sends "0".
            if (_VchType == "24")
            {
                param["vipid"] = (_BillForm.VipCardId.IsVisible && _BillForm.VipCardId.Value != null ? _BillForm.VipCardId.Value.ToString() : "0");
            }
            else
            {
                param["vipid"] = (_BillForm.VipCardId.IsVisible && _BillForm.VipCardId.Value != null && CurGrid == _StockQty_Control["Grid"] ? _BillForm.VipCardId.Value.ToString() : "0");
            }
            param["types"] = lstSelected;
            param["qty"] = nQty;
            param["pageparams"] = _BillForm.PageParams;
            param["phid"] = _BillForm.PHID.IsVisible ? _BillForm.PHID.Value : "0";
            param["branchid"] = _BillForm.BCtype.Value ?? "";
            param["branchid2"] = _BillForm.BCtype2.Value ?? "";
            param["entrycode"] = strEntryCode;
            param["isEntryUnique"] = isEntryUnique;
            param["vchcode"] = _BillData.GetValue<string>("vchcode", "0");

            // The reply is handled asynchronously. A failed call, a null list, or an empty list in
            // PType or Detail mode stops with an alert. In any other display mode an empty list is
            // passed on to the paste.
            _BillService.QueryGridBaseInfo_EntryCode(param, delegate(object sender, WebServiceEventArgs<IList> args)
                                                                {
                                                                if (UIUtils.CheckAlert(!args.Success, args.ErrorMsg)) return;
                                                                    var arrList = args.ResultValue;
                                                                    if (UIUtils.CheckAlert(arrList == null, "查询商品基础信息出错!")) return;
                                                                    if (CurGrid.DisplayMode == DressDisplayMode.PType)
                                                                    {
                                                                        if (UIUtils.CheckAlert(arrList.Count < 1, "未找到当前条码商品!"))
                                                                        {
                                                                            _BillForm.ErrorSound.Stop();
                                                                            _BillForm.ErrorSound.Play();
                                                                            CurGrid.Focus();
                                                                            return;
                                                                        }
                                                                    }
                                                                    if (CurGrid.DisplayMode == DressDisplayMode.Detail)
                                                                    {
                                                                        if (UIUtils.CheckAlert(arrList.Count < 1, "未找到当前条码商品!"))
                                                                        {
                                                                            _BillForm.ErrorSound.Stop();
                                                                            _BillForm.ErrorSound.Play();
                                                                            CurGrid.Focus();
                                                                            return;
                                                                        }
                                                                    }

                                                                    // Matching starts at index RowCount, the row after
                                                                    // the existing ones, and nQty is the quantity
                                                                    // applied to the matched goods.
                                                                    CurGrid.FocusRowColumn(CurGrid.RowCount, "usercode");
                                                                    CurGrid.MatchRowColumnPasteValueWithBestQty(
                                                                        CurGrid.RowCount, "usercode", arrList, nQty);

                                                                    // The main grid is focused first and CurGrid last,
                                                                    // so CurGrid ends up holding focus even when it is
                                                                    // Grid2.
                                                                    _BillForm.Grid.FocusSelectedRowColumn("usercode");
                                                                    CurGrid.FocusRowColumn(CurGrid.RowCount, "usercode");
                                                                });
        }

        /// <summary>
        /// _SupplyState maps a goods id to an inner IHashObject keyed by the color id as a string.
        /// A missing inner map is created, an existing state is overwritten, and the outer entry is
        /// reassigned so new inner maps are stored.
        /// </summary>
        protected virtual void Supply_SetState(string PtypeId, int ColorId, int State)
        {
            IHashObject hashSupState;
            if (!_SupplyState.ContainsKey(PtypeId)) hashSupState = new HashObject(); else hashSupState = _SupplyState[PtypeId] as IHashObject;
            if (!hashSupState.ContainsKey(ColorId.ToString())) hashSupState.Add(ColorId.ToString(), State); else hashSupState[ColorId.ToString()] = State;
            _SupplyState[PtypeId] = hashSupState;
        }

        /// <summary>
        /// A missing goods entry, color entry or null value yields 0. After Supply_SetState("P1",
        /// 3, 1), a read of ("P1", 3) gives 1 and a read of ("P1", 4) gives 0.
        /// </summary>
        protected virtual int Supply_GetState(string PtypeId, int ColorId)
        {
            int retInt = 0;
            if (_SupplyState.ContainsKey(PtypeId) && _SupplyState[PtypeId] != null)
            {
                IHashObject hashSupState = _SupplyState[PtypeId] as IHashObject;
                if (hashSupState.ContainsKey(ColorId.ToString()) && hashSupState[ColorId.ToString()] != null)
                    retInt = hashSupState.GetValue(ColorId.ToString(), 0);
            }
            return retInt;
        }

        protected virtual void Supply_SetColor(DressGrid CurGrid, DataGridCellRenderingEventArgs e)
        {
            // Render events from another grid with a different name are ignored, so each grid
            // colors only its own cells.
            if (CurGrid.Name != e.Column.OwningGrid.Name) return;

            string strColor = "";
            IHashObject hashRowData = e.RowData as IHashObject;
            // Highlighting applies only when the bill type needs supply, the grid is not in PType
            // mode, the grid is editable, and the row is a hash. State 1 gives "B0B0FF". In every
            // other case BackColor is set to an empty string.
            if (VchUtils_VchSet.CheckVch_IsNeedSupply(Convert.ToInt32(_VchType)) && CurGrid.DisplayMode != DressDisplayMode.PType && !CurGrid.IsReadOnly && hashRowData != null)
            {
                var ptypeId = hashRowData.GetValue("typeid", "");
                var colorId = hashRowData.GetValue("colorid", 0);
                if (Supply_GetState(ptypeId, colorId)  == 1)
                {
                    strColor = "B0B0FF";
                }
            }
            e.BackColor = strColor;
        }

        /// <summary>
        /// Each record is recalculated with modifyPrice false, so stored discount prices are kept
        /// and only totals are rebuilt. Null rows are skipped.
        /// </summary>
        public virtual void Calc_ReCalcAllData(DressGrid CurGrid)
        {
            for (int index = 0; index < CurGrid.RecordCount; index++)
            {
                var drRow = CurGrid.GetRowData(index);
                if (drRow == null) continue;

                Calc_AllTotal(drRow);
                CurGrid.ModifyRowData(index, drRow);
            }
        }

        public virtual void Calc_AllTotal(IHashObject RowData)
        {
            Calc_AllTotal(RowData, false);
        }

        /// <summary>
        /// The order matters. Bargain needs total and discounttotal to be set first, and tax reads
        /// bargaintotal. modifyPrice only affects how discountprice is obtained.
        /// </summary>
        public virtual void Calc_AllTotal(IHashObject RowData, bool modifyPrice)
        {
            Calc_QtySum(RowData);
            Calc_Total(RowData);
            Calc_DiscountTotal(RowData, modifyPrice);
            Calc_BargainTotal(RowData);
            Calc_TaxTotal(RowData);
        }

        public virtual void Calc_QtySum(IHashObject RowData)
        {
            // Without a double-unit rate the second-unit sum and the unit mark are left as they
            // are.
            if (!RowData.ContainsKey(DressClientSettings.DoubleUnitRateField) || RowData[DressClientSettings.DoubleUnitRateField] == null) return;
            var doubleUnitRate = RowData.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, 1);
            // The second-unit sum is qty × rate, rounded to Pub_Qty. For example, qty 2.5 with
            // rate 12 gives 30.
            RowData[DressClientSettings.DoubleUnitQtySum2] = DressMath.roundTo(RowData.GetValue<decimal>(DressClientSettings.QtyField) * doubleUnitRate, AppUtils.Pub_Qty);

            RowData[DressClientSettings.DoubleUnitMark] = GetDBUnitMark(RowData);
        }

        /// <summary>
        /// Builds a mixed-unit label from a whole part and a remainder. Each part and its unit name
        /// are omitted when that part is zero, so a zero quantity gives "". Trailing zeros are
        /// trimmed from the remainder only when its text contains a decimal point.
        /// </summary>
        private string GetDBUnitMark(IHashObject ho)
        {
            string retStr = "";

            decimal dbGSum = 0, dbGSum2 = 0;

            // When SingleUnit is true, qty is read in unit1. Qty 2.5 with rate 12 gives a floor of
            // 2 in unit1 and a remainder of 0.5 × 12 = 6 in the second unit, so the label is "2",
            // unit1, "6", second unit.
            if (ho.GetValue<bool>(DressClientSettings.SingleUnit))
            {
                dbGSum = Convert.ToDecimal(System.Math.Floor(ho.GetValue<double>(DressClientSettings.QtyField)));
                dbGSum2 = DressMath.roundTo((ho.GetValue<decimal>(DressClientSettings.QtyField) - dbGSum) * ho.GetValue<decimal>(DressClientSettings.DoubleUnitRateField), AppUtils.Pub_Qty);
                retStr += dbGSum == 0 ? "" : dbGSum.toString();
                retStr += dbGSum == 0 ? "" : ho.GetValue<string>("unit1");
                retStr += dbGSum2 == 0 ? "" : (dbGSum2.toString().Contains(".") ? dbGSum2.toString().TrimEnd('0').TrimEnd('.') : dbGSum2.toString());
                retStr += dbGSum2 == 0 ? "" : ho.GetValue<string>(DressClientSettings.DoubleUnit2Field);
            }
            else
            {
                // Otherwise the label starts from the second-unit sum: its floor is counted in the
                // second unit, and the remainder divided by the rate is counted in unit1.
                dbGSum = Convert.ToDecimal(System.Math.Floor(ho.GetValue<double>(DressClientSettings.DoubleUnitQtySum2)));
                dbGSum2 = DressMath.roundTo((ho.GetValue<decimal>(DressClientSettings.DoubleUnitQtySum2) - dbGSum) / ho.GetValue<decimal>(DressClientSettings.DoubleUnitRateField), AppUtils.Pub_Qty);
                retStr += dbGSum == 0 ? "" : dbGSum.toString();
                retStr += dbGSum == 0 ? "" : ho.GetValue<string>(DressClientSettings.DoubleUnit2Field);
                retStr += dbGSum2 == 0 ? "" : (dbGSum2.toString().Contains(".") ? dbGSum2.toString().TrimEnd('0').TrimEnd('.') : dbGSum2.toString());
                retStr += dbGSum2 == 0 ? "" : ho.GetValue<string>("unit1");
            }

            return retStr;
        }

        /// <summary>
        /// Both totals use Pub_Total rounding, and either one becomes null when qty or its price is
        /// missing. For example, qty 3 at price 19.90 gives total 59.70.
        /// </summary>
        public virtual void Calc_Total(IHashObject RowData)
        {
            decimal dbQty, dbPrice;

            if (RowData.ContainsKey("qty") && RowData["qty"] != null && RowData.ContainsKey("price") && RowData["price"] != null)
            {
                dbQty = Convert.ToDecimal(RowData["qty"]);
                dbPrice = Convert.ToDecimal(RowData["price"]);
                RowData["total"] = DressMath.roundTo(dbQty * dbPrice, AppUtils.Pub_Total);
            }
            else
                RowData["total"] = null;

            if (RowData.ContainsKey("qty") && RowData["qty"] != null && RowData.ContainsKey("retailprice") && RowData["retailprice"] != null)
            {
                dbQty = Convert.ToDecimal(RowData["qty"]);
                dbPrice = Convert.ToDecimal(RowData["retailprice"]);
                RowData["retailtotal"] = DressMath.roundTo(dbQty * dbPrice, AppUtils.Pub_Total);
            }
            else
                RowData["retailtotal"] = null;
        }

        public virtual void Calc_DiscountTotal(IHashObject RowData, bool modifyPrice)
        {
            decimal dbPrice;
            // With modifyPrice, discountprice = price × discount / 100, rounded to Pub_Price. For
            // example, price 100 with discount 85 gives 85. A missing price or discount clears it.
            if (modifyPrice)
            {
                if (RowData.ContainsKey("price") && RowData["price"] != null && RowData.ContainsKey("discount") && RowData["discount"] != null)
                {
                    decimal dbDiscount;
                    dbPrice = RowData.GetValue<decimal>("price");
                    dbDiscount = RowData.GetValue<decimal>("discount");
                    RowData["discountprice"] = DressMath.roundTo(dbPrice * dbDiscount / 100, AppUtils.Pub_Price);
                }
                else
                {
                    RowData["discountprice"] = null;
                }
            }


            // discounttotal is discountprice × qty, and is null when either value is missing.
            if (RowData.ContainsKey("qty") && RowData["qty"] != null && RowData.ContainsKey("discountprice") && RowData["discountprice"] != null)
            {
                decimal dbQty;
                dbQty = RowData.GetValue<decimal>("qty");
                dbPrice = RowData.GetValue<decimal>("discountprice");
                RowData["discounttotal"] = DressMath.roundTo(dbPrice * dbQty, AppUtils.Pub_Total);
            }
            else
            {
                RowData["discounttotal"] = null;
            }

            // Without modifyPrice, discountprice is re-derived from the rounded discounttotal ÷
            // qty, so price and total stay consistent. A zero qty skips this step and avoids
            // dividing by zero.
            if (modifyPrice == false)
            {
                if (RowData["qty"] != null && Convert.ToDecimal(RowData["qty"].ToString()) != 0 && RowData["discounttotal"] != null)
                {
                    decimal dbQty, dbDiscountTotal;
                    dbQty = Convert.ToDecimal(RowData["qty"]);
                    dbDiscountTotal = Convert.ToDecimal(RowData["discounttotal"]);
                    RowData["discountprice"] = DressMath.roundTo(dbDiscountTotal / dbQty, AppUtils.Pub_Price);
                }
            }
        }

        public virtual void Calc_BargainTotal(IHashObject RowData)
        {
            // total and discount are only checked for presence and are not used in the formula.
            if (RowData.ContainsKey("total") && RowData["total"] != null && RowData.ContainsKey("discount") && RowData["discount"] != null && RowData.ContainsKey("discounttotal") && RowData["discounttotal"] != null)
            {
                decimal dbDiscountTotal = Convert.ToDecimal(RowData["discounttotal"]);
                // A row-level vipdiscount overrides the bill-level value, and a missing convert
                // counts as 0.
                decimal dbVipDiscount = (RowData.ContainsKey("vipdiscount") && RowData["vipdiscount"] != null) ? Convert.ToDecimal(RowData["vipdiscount"].ToString()) : Convert.ToDecimal(_BillData["vipdiscount"].ToString());
                decimal dbConvert = (RowData.ContainsKey("convert") && RowData["convert"] != null) ? Convert.ToDecimal(RowData["convert"].ToString()) : 0;

                // For example, discounttotal 200 with vipdiscount 90 and convert 5 gives 200 × 0.9
                // − 5 = 175.
                RowData["bargaintotal"] = DressMath.roundTo(dbDiscountTotal * (dbVipDiscount / 100) - dbConvert, AppUtils.Pub_Total);
            }
            else
                RowData["bargaintotal"] = null;
        }

        public virtual void Calc_TaxTotal(IHashObject RowData)
        {
            decimal dbBargainTotal = RowData.GetValue<decimal>("bargaintotal");
            decimal dbTax = RowData.GetValue<decimal>("tax");
            // Example: bargaintotal 175 and tax 13 give taxtotal 22.75 and tax_total 197.75. With
            // qty 5, taxprice is 39.55.
            RowData["taxtotal"] = DressMath.roundTo(dbBargainTotal * dbTax / 100, AppUtils.Pub_Total);

            decimal dbTaxTotal = RowData.GetValue<decimal>("taxtotal");
            RowData["tax_total"] = DressMath.roundTo(dbBargainTotal + dbTaxTotal, AppUtils.Pub_Total);

            // taxprice stays null for a missing or zero qty, so a zero-quantity row never divides.
            if (RowData["qty"] != null && Convert.ToDecimal(RowData["qty"].ToString()) != 0 && RowData.ContainsKey("tax_total") && RowData["tax_total"] != null)
            {
                decimal dbQty = Convert.ToDecimal(RowData["qty"]);
                decimal dbTaxPriceTotal = Convert.ToDecimal(RowData["tax_total"]);
                RowData["taxprice"] = DressMath.roundTo(dbTaxPriceTotal / dbQty, AppUtils.Pub_Price);
            }
            else
                RowData["taxprice"] = null;
        }

        public virtual bool GridSelector_SetParams(IHashObject Params)
        {
            Params["vchtype"] = _VchType;

            // Without a non-empty InfoHeadField list in the server context no parameters are
            // filled and callers abort. In that case no alert is shown.
            if (!((GamlContext)_BillForm.ServerContext).VariableExists("InfoHeadField")) return false;
            var lstFields = (IList)((GamlContext)_BillForm.ServerContext)["InfoHeadField"];
            if (lstFields == null || lstFields.Count == 0) return false;

            XWSelectorEdit Ktype;

            // With no "Ktype2" head field, "Ktype" is always used. Otherwise the stock grid uses
            // its registered Ktype control, and the other grid uses whichever of "Ktype" and
            // "Ktype2" that control is not.
            if (VchUtils_Data.GetListIndex(lstFields, "name", "Ktype2") < 0)
                Ktype = _BillForm.FindControl<XWSelectorEdit>("Ktype");
            else
            {
                if (Params.GetValue<string>("griddatafield") == ((_StockQty_Control["Grid"]) as DressGrid).DataField)
                    Ktype = _StockQty_Control["Ktype"] as XWSelectorEdit;
                else
                    Ktype = (_StockQty_Control["Ktype"] as XWSelectorEdit).Name == "Ktype" ? _BillForm.FindControl<XWSelectorEdit>("Ktype2") : _BillForm.FindControl<XWSelectorEdit>("Ktype");
            }

            // An empty Ktype blocks the caller and focuses the selector. The alert appears only
            // when the caller has not set nomessage.
            if (string.IsNullOrEmpty(Ktype.Value.ToString()))
            {
                var controlLabel = VchUtils_BillCheck.GetControlLabel(Ktype.Label);
                UIUtils.CheckAlert(!Params.GetValue<bool>("nomessage"), string.Format("请先选择“{0}”后继续！", controlLabel));

                Ktype.Focus(true);
                return false;
            }
            Params["ktypeid"] = Ktype.Value.ToString();
            Params["kfullname"] = Ktype.Text.ToString();

            // The Ktype variable is reused for the B-side selector: "Btype" when there is no
            // "BCtype2" head field, otherwise "BCtype".
            if (VchUtils_Data.GetListIndex(lstFields, "name", "BCtype2") < 0)
                Ktype = _BillForm.FindControl<XWSelectorEdit>("Btype");
            else
                Ktype = _BillForm.FindControl<XWSelectorEdit>("BCtype");
            Params["btypeid"] = Ktype.Value.ToString();
            Params["bfullname"] = Ktype.Text.ToString();

            // Fixed flags sent with every lookup that passes the checks above.
            Params["QtyShow"] = true;
            Params["bDisplayStop"] = 0;
            Params["isaddnew"] = 1;
            return true;
        }
    }
}
