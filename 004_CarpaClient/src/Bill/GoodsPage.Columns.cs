/*
 * Handles double-clicks on the unit and quantity columns of the goods grid on a bill page, and
 * recomputes row totals for two Saas voucher types. Each handler finds the current grid by the
 * name stored in the bill state. It then runs guard checks on voucher type, bill state, trade
 * version and row flags, and returns early wherever editing is refused. When editing goes ahead,
 * it opens a modal picker and attaches an Ok handler. That handler writes the chosen unit or
 * quantity into the row, recalculates dependent values and hands the row back to the grid. Some
 * quantity edits go to batch, detail or SN handlers instead of the quantity picker.
 */
using CarpaClient;
using CarpaClient.Other;
using CarpaClient.Vch;
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using SelneFen;

using Carpa.Collections;
using Carpa.Net;
using SelneFen.Other;
using CarpaServer.Common.Proxy;
using Math = System.Math;

namespace CarpaClient.Bill {
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy {
        public partial class BillColumns : IDisposable {
            /// <summary>
            /// For SaasPshOut, sctotal = qty * scprice, and pregain = sctotal - discounttotal; for
            /// SaasStockOut the subtraction is reversed; other voucher types leave the row
            /// untouched. Missing keys read as 0, and pregain reads sctotal back from the row, so
            /// it uses the formatted total. Example: qty 3, scprice 10, discounttotal 25 gives
            /// sctotal 30, then pregain 5 for SaasPshOut or -5 for SaasStockOut.
            /// </summary>
            private void CalcASKQUOCkTotal(IHashObject rowData) {
                if (GoodsPageAction.VchModel.VchType == VchType.SaasPshOut) {
                    rowData["sctotal"] = FormatData.FormatTotal(rowData.GetValue<decimal>("qty", 0) * rowData.GetValue<decimal>("scprice", 0));
                    rowData["pregain"] = rowData.GetValue<decimal>("sctotal", 0) - rowData.GetValue<decimal>("discounttotal", 0);
                    return;
                }
                if (GoodsPageAction.VchModel.VchType == VchType.SaasStockOut) {
                    rowData["sctotal"] = FormatData.FormatTotal(rowData.GetValue<decimal>("qty", 0) * rowData.GetValue<decimal>("scprice", 0));
                    rowData["pregain"] = rowData.GetValue<decimal>("discounttotal", 0) - rowData.GetValue<decimal>("sctotal", 0);
                }
            }
            /// <summary>
            /// 单位双击
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            internal void DoUnitDoubleClick(object sender, EventArgs e) {
                //加盟商进销单商品上货量列不允许编辑
                if (VchTypeHelper.FranchiserStockVchtypes(GoodsPageAction.VchModel.VchType)
                    && (sender as TextColumn).IsReadOnly)
                {
                    // Only franchiser stock voucher types check the clicked column's read-only
                    // flag here; other types skip this test.
                    return;
                }
                var action = GoodsPageAction.Action;
                // The grid is looked up by the selected grid name kept in the bill state, so the
                // handler acts on whichever grid is currently selected.
                var grid = action.Form.FindControl<XWGrid>(action.GoodsBillState.SelectGridName);
                // With no selected row an empty HashObject is cloned, which has Count 0, so the
                // check below exits.
                var data = grid.SelectedRowData ?? new HashObject();
                var _data = data.Clone(true);
                // temp_data is taken before any edit; it is what the Ok handler later hands back
                // to the grid to restore the row, and where it reads the old qty and unit from.
                var temp_data = _data ==null?null:_data.Clone(true);
                if (_data == null || _data.Count == 0) {
                    return;
                }

                // Bills in View or Edit state and retail models never reach the unit picker.
                if (action.GoodsBillState.BillCurrentState == BillCurrentState.View || action.GoodsBillState.BillCurrentState == BillCurrentState.Edit || GoodsPageAction.VchModel.IsRetail) {
                    return;
                }
                if (GoodsPageAction.VchModel.VchType == VchType.ProjectBill) {
                    return;
                }
                if (_data.GetValue<int>("ptypetype") == 1)
                {
                    return;
                }
                if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType) && _data.GetValue<int>("typestate", 0) == 1) {
                    return;
                }

                // isLeft is false only for the grid named "Grid" on a TransformBill. It matters
                // only in the SN check below: under TraDevVersion 3, an SN row (snmancode "1")
                // whose voucher type is outside SnNoUnitChangeVchTypes may change unit only in
                // that grid.
                bool isLeft = true;
                if (grid.Name == "Grid" && GoodsPageAction.VchModel.VchType == VchType.TransformBill) {
                    isLeft = false;
                }
                if (SysData.TraDevVersion == 3 && _data.GetValue<string>("snmancode") == "1" && !VchTypeHelper.SnNoUnitChangeVchTypes(GoodsPageAction.VchModel.VchType))
                {
                    //形态转换单sn码不允许单位转换
                    if (isLeft)
                    {
                        return;
                    }
                }

                // Depends on the selected grid name, the voucher type and the row's pgmancode; a
                // false result blocks the unit change.
                if (!TradeversionManager.IsCanUseUnitForCloth(action.GoodsBillState.SelectGridName, GoodsPageAction.VchModel.VchType, _data.GetValue<int>("pgmancode", 0)))
                {
                    //2019-1-16 开服专营单位不不允许多单位编码的商品进行拆箱、整箱处理
                    return;
                }

                var unit = _data.GetValue<int>("unit", 0);
                // The unit picker receives the row's ptypeid and pfullname; the Ok handler below
                // reads the picker's selected row as d.
                var action1 = new BillPtypeUnitAction();
                action1.PageParams["ptypeid"] = _data["ptypeid"];
                action1.PageParams["pfullname"] = _data["pfullname"];
                action1.ExecuteModal();
                action1.Form.Ok += (sender1, e1) => {
                    var d = action1.Form.Grid.SelectedRowData;
                    var rowIndex = grid.SelectedRowIndex;
                    // vchtype, the unit code and the unit barcode are written first; the barcode
                    // lookup uses ptypeid, the chosen ucode and kwtypeid.
                    _data["vchtype"] = GoodsPageAction.VchModel.VchType;
                    ClientBillUtils.SetUcodeValue(_data, d.GetValue<int>("ucode", 0));
                    _data["ubarcode"] = GoodsPageAction.BillService.GetBarcodeUnitOne(_data.GetValue<string>("ptypeid", string.Empty), d.GetValue<int>("ucode", 0), _data.GetValue<string>("kwtypeid", string.Empty));
                    
                    // A chosen unit with urate of 0 or below is rejected: the message closes the
                    // picker once dismissed, and the row is not written back to the grid on this
                    // path.
                    if (d.GetValue<decimal>("urate", 0) <= 0)
                    {
                        var msg = "所选的商品辅助单位不存在或单位关系为0,请重新选择！";
                        GraspMessageBox.Show(msg, () => {
                            action1.Form.Close();
                        });
                        return;
                    }
                    decimal qty = _data.GetValue<decimal>("qty", 0);
                    decimal price = _data.GetValue<decimal>("price", 0);
                    string ptypeid = _data.GetValue<string>("ptypeid");
                    int unit1 = _data.GetValue<int>("unit", 0);
                    // SetMixQty receives qty and unit as they stand in _data, before
                    // UnitPriceChange applies the new unit.
                    ClientBillUtils.SetMixQty(_data, ptypeid, qty, unit1);
                    // Retail voucher types take retailprice from the picker row's preprice4.
                    if (VchTypeHelper.RetailVchtypes(GoodsPageAction.VchModel.VchType))
                    {
                        _data["retailprice"] = d.GetValue<decimal>("preprice4", 0);
                    }

                    // Guard on |retailprice * qty| above 1,000,000,000, e.g. retailprice 2,000,000
                    // and qty 600 give 1.2e9. Only when the main form's Grid has a "retailprice"
                    // column is the row restored and the change stopped; otherwise the flag is
                    // stored and processing continues.
                    if (Math.Abs(_data.GetValue<decimal>("retailprice") * _data.GetValue<decimal>("qty")) > 1000000000)
                    {
                        var isHasRetailPriceColumn = false;
                        foreach (var column in GoodsPageAction.Form.Grid.Columns)
                        {
                            if (column.DataField.Equals("retailprice"))
                            {
                                isHasRetailPriceColumn = true;
                                break;
                            }
                        }

                        _data["hasretailcolumn"] = isHasRetailPriceColumn;
                        
                        if (isHasRetailPriceColumn)
                        {
                            var msg = "运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!";
                            GraspMessageBox.Show(msg, () =>
                            {
                                // Puts the pre-edit snapshot back into the selected row after the
                                // message is closed.
                                grid.ModifySelectedRowData(temp_data);
                            });

                            return;
                        }
                    }
                    
                    // On a TransformBill, clicks from Grid2 only recompute the row from qty and
                    // write it back, so UnitPriceChange and every later step are skipped.
                    if (GoodsPageAction.VchModel.VchType == VchType.TransformBill && (sender as Column).OwningGrid.Name.Equals("Grid2"))
                    {
                        //形态转换单单位变换，保留原零售价，防止倒推损失。
                        _data = ClientBillUtils.RowComput(_data, "qty");
                        grid.ModifySelectedRowData(_data);
                        return;
                    }
                    // Receives both the edited row and the picker row with the new unit's data.
                    GoodsPageAction.UnitPriceChange(_data, d);
                    //加工单/拆装单数量变更
                    if (GoodsPageAction.VchModel.VchType == VchType.TransferBill && grid.Name=="Grid") {
                        // _data now holds the new unit, so the old qty and unit for ComBomQty come
                        // from the snapshot.
                        _data["oldqty"] = temp_data.GetValue<decimal>("qty", 0);
                        _data["oldunit"] = temp_data.GetValue<int>("unit", 0);
                        GoodsPageAction.ComBomQty(_data);
                    }
                    if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType))
                    {
                        // Item bills then refresh the goods detail from the edited row.
                        GoodsPageAction.CalPtypeDetail(_data);
                    }
                };
            }
            /// <summary>
            /// 数量双击
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            internal void DoQtyDoubleClick(object sender, EventArgs e) {
                var action = GoodsPageAction.Action;
                var grid = action.Form.FindControl<XWGrid>(action.GoodsBillState.SelectGridName);

                //2019-11-14 加盟商进销单商品数量列不允许编辑
                if (VchTypeHelper.FranchiserVchtypes(GoodsPageAction.VchModel.VchType))
                {
                    // Only a qty column that exists and is read-only blocks the edit; a grid
                    // without a qty column lets it through.
                    var qtyColumn = grid.FindColumn("qty");
                    if (qtyColumn != null && qtyColumn.IsReadOnly)
                    {
                        return;
                    }
                }
                // No clone is taken here, so the Ok handler edits this row object directly before
                // pushing it to the grid.
                IHashObject selectRowData = grid.SelectedRowData;
                if (selectRowData == null) {
                    return;
                }
                if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType) && selectRowData.GetValue<int>("typestate", 0) == 1) {
                    return;
                }
                if (GoodsPageAction.VchModel.VchType == VchType.ProjectBill)
                {
                    return;
                }
                // Quantity in the main Grid of a TransferBill is not edited here.
                if (GoodsPageAction.VchModel.VchType == VchType.TransferBill && grid.Name == "Grid") { 
                     return;
                }
                if (GoodsPageAction.VchModel.VchType == VchType.ConfigBill)
                {
                    //配货单不允许编辑
                    return;
                }
                if (action.GoodsBillState.BillCurrentState == BillCurrentState.View || action.GoodsBillState.BillCurrentState == BillCurrentState.Edit || GoodsPageAction.VchModel.IsRetail) {
                    return;
                }
                // Rows with ptypetype 1 or an empty ptypeid cannot be edited.
                if (selectRowData.GetValue<int>("ptypetype") == 1 || CustomString.Empty(selectRowData.GetValue<string>("ptypeid"))) {
                    return;
                }
                //商品用了批次管理
                if (SysData.TraDevVersion == 2 && ClientBillUtils.IspgManCode(selectRowData.GetValue<int>("pgmancode"))) {
                    if (!VchTypeHelper.NoDetailVchtypes(GoodsPageAction.VchModel.VchType) || GoodsPageAction.VchModel.VchType == VchType.AgentStockout) {
                        var mode = TradeversionManager.GetPgCMode(GoodsPageAction.VchModel.VchType, grid.Name, GoodsPageAction.Action.cmode);
                        if (mode == "I") {
                            DoDetailCodeDoubleClick(sender, e);
                            return;
                        } else {
                            DoDetailCodeMangeDoubleClick(sender, e);
                            return;
                        }
                    }
                }
                // For types outside the five listed out-bills, SN rows exit when SntoNosnSub holds
                // and the type is not in NoSNVchtypes, and AdjustMentModel rows with individual
                // costing open the SN editor. For the listed types, any SN row under version 3
                // exits.
                if (!VchTypeHelper.CheckExists(GoodsPageAction.VchModel.VchType, VchType.StockOutBill, VchType.PshOutBill,VchType.AgentStockout, VchType.SaasStockOut,VchType.SaasPshOut)) {
                    //商品用了SN管理
                    if (SysData.TraDevVersion == 3 && selectRowData.GetValue<string>("snmancode")=="1" && VchTypeHelper.SntoNosnSub(GoodsPageAction.VchModel.VchType) && !VchTypeHelper.NoSNVchtypes(GoodsPageAction.VchModel.VchType)) {
                        return;
                    }
                    if (SysData.TraDevVersion == 3 && GoodsPageAction.VchModel.VchType == VchType.AdjustMentModel && selectRowData.GetValue<string>("snmancode") == "1" && AppUtilsClient.GetCostModel(selectRowData.GetValue<string>("ptypeid")) == CostModel.Individual) {
                        DoSNCodeDoubleClick(sender, e);
                        return;
                    }
                } else {
                    if (SysData.TraDevVersion == 3 && selectRowData.GetValue<string>("snmancode") == "1") {
                        return;
                    }
                }

                //编辑数量，启用了开服多核，4.0启用多核且第2列批次，其它版本启用了生产日期--允许编辑加工单数量
                if (SysData.TraDevVersion == 2 && ClientBillUtils.IspgManCode(selectRowData.GetValue<int>("pgmancode"))) {
                    //跨核商品数量变更
                    VchType[] vchtypes = new[]{VchType.StockInBill,VchType.PshInBill,VchType.AgentOrder,VchType.AgentStockin,VchType.SaasPurchase,
                        VchType.SaasSale,VchType.SaasPshIn,VchType.SaasPshOut,VchType.SaasStockOut,VchType.SaasStockIn,
                        VchType.AdjustMentModel
                    };
                    if (VchTypeHelper.CheckExists(GoodsPageAction.VchModel.VchType, vchtypes)) {
                        return;
                    }
                }
                if (GoodsPageAction.VchModel.VchType == VchType.AdjustBlocknoPrice)
                {
                    // The cast -1 value is kept when ptypeid is empty, which skips the cost model
                    // lookup.
                    CostModel costModel = (CostModel)(-1);
                    string ptypeid = selectRowData.GetValue<string>("ptypeid","");
                    if (!CustomString.Empty(ptypeid))
                    {
                        costModel = AppUtilsClient.GetCostModel(ptypeid);
                    }
                    if (costModel == CostModel.Individual)
                    {
                        //个别计价时，此列为单证明细  "请右击选择单证明细单据查看!"
                        DoubleClickBlocknoColumn(sender,e);
                        return;
                    }
                }

                // The picker receives ptypeid, the formatted current qty and the unit as a string;
                // AdjustBlocknoPrice also passes a pageMode.
                var action1 = new BillPtypeQtyAction();
                action1.PageParams["ptypeid"] = selectRowData.GetValue<string>("ptypeid");
                action1.PageParams["qty"] = FormatData.FormatQty(selectRowData.GetValue<decimal>("qty"));
                action1.PageParams["unit"] = selectRowData.GetValue<string>("unit");
                if (GoodsPageAction.VchModel.VchType == VchType.AdjustBlocknoPrice)
                {
                    action1.PageParams["pageMode"] = "StockIniAllot";
                }
                action1.ExecuteModal();
                action1.Form.Ok += (sender1, e1) => {
                    var qty = FormatData.FormatQty(action1.ReturnQty);
                    // An empty price string counts as 0, so such rows never trip the amount limit.
                    var price = string.IsNullOrEmpty(selectRowData.GetValue<string>("price", string.Empty)) ? 0 : selectRowData.GetValue<decimal>("price", 0);
                    var total = qty * price;
                    // The new qty times price must not exceed 1,000,000,000 in magnitude, e.g. qty
                    // 50,000 at price 25,000 gives 1.25e9 and is refused. The cell is cancelled
                    // before qty is written.
                    if (Math.Abs(total) > 1000000000)
                    {
                        UIUtils.CheckAlert(true, "运算结果金额列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.SetCellCancel(grid);
                        return;
                    }
                    selectRowData["qty"] = qty;

                    //特殊处理

                    if (GoodsPageAction.VchModel.VchType == VchType.SaasPshOut)
                    {
                        // Same as CalcASKQUOCkTotal, except that discounttotal is also recomputed
                        // from discountprice. Example: qty 4, scprice 10, discountprice 7 give
                        // sctotal 40, discounttotal 28, and pregain 12 here or -12 for
                        // SaasStockOut.
                        selectRowData["sctotal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(selectRowData, "qty", 0) * FormatData.GetHashObject<decimal>(selectRowData, "scprice", 0));
                        selectRowData["discounttotal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(selectRowData, "qty", 0) * FormatData.GetHashObject<decimal>(selectRowData, "discountprice", 0));
                        selectRowData["pregain"] = FormatData.GetHashObject<decimal>(selectRowData, "sctotal", 0) - FormatData.GetHashObject<decimal>(selectRowData, "discounttotal", 0);
                    }
                    else if (GoodsPageAction.VchModel.VchType == VchType.SaasStockOut)
                    {
                        selectRowData["sctotal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(selectRowData, "qty", 0) * FormatData.GetHashObject<decimal>(selectRowData, "scprice", 0));
                        selectRowData["discounttotal"] = FormatData.FormatTotal(FormatData.GetHashObject<decimal>(selectRowData, "qty", 0) * FormatData.GetHashObject<decimal>(selectRowData, "discountprice", 0));
                        selectRowData["pregain"] = FormatData.GetHashObject<decimal>(selectRowData, "discounttotal", 0) - FormatData.GetHashObject<decimal>(selectRowData, "sctotal", 0);
                    }

                    // After the row is pushed to the grid, its index is captured and the row is
                    // read back from the grid, so the calculation below works on what the grid
                    // holds.
                    grid.ModifySelectedRowData(selectRowData);
                    int rowIndex = grid.SelectedRowIndex;
                    selectRowData = grid.SelectedRowData;
                    if (selectRowData == null) {
                        return;
                    }

                    // The row is copied into a GridRowData, recalculated for the quantity change,
                    // then filled back into the same hash.
                    var rowData = new CalculateHandler.GridRowData();
                    rowData.FromHash(selectRowData);
                    GridCalculateHelper.QtyChange(rowData);
                    rowData.FillHash(selectRowData);

                    //如果加工单数量有变化，需要将条码情况清除，头部数量具有如下特殊性：
                    //1、只要编辑头部数量字段时，调用了表体商品明细赋值为表头
                    //2、编辑过表体数量后，再编辑表头数量，此时要求表体sn码及其它情况根据表体数量重新生效
                    if (GoodsPageAction.VchModel.VchType == VchType.TransferBill &&
                        GoodsPageAction.GoodsBillState.SelectGridName == "Grid2")
                    {
                        //加工单不走汇总匹配，需要根据数量进行条码对应
                        GoodsPageAction.PageParams["noCalcFlag"] = false;
                    }
                    // Writes back by the index captured before the recalculation.
                    grid.ModifyRowData(rowIndex, selectRowData);

                    if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType))
                    {
                        // Item bills then refresh the goods detail from the updated row.
                        GoodsPageAction.CalPtypeDetail(selectRowData);
                    }

                    //清楚字段错误状态 
                    GoodsPageAction.SetCellCancel(grid);

                };
            }
        }
    }
}
