/*
 * Carries a scanned product in the retail bill through its remaining choices and then into the
 * grid. ShowKwTc fills the row's storage location, either from the base-info cache or from a
 * location selector dialog. It can then detour through ShowBatchPtype and GetBatchData to attach a
 * goods batch. It finishes in SelectPtypeGoodsBatchAft, which either merges the row into a
 * matching grid line or appends it, then opens promotion-detail or serial-number windows depending
 * on SysData.TraDevVersion. Dialog steps continue from their Ok, Cancel or Closed handlers, and
 * every step reads the bill's warehouse, voucher type and form from the shared retailBillAction.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Tc;
using Galbenia.Windows.Controls;
using GraspControls.Tc;
using System.ComponentModel;
using CarpaClient;
using System.Windows;
using CarpaServer.Common.Proxy;
using CarpaClient.Other;
using Galbenia.Windows.Common;
using GraspControls;
using System.Windows.Threading;
using CarpaClient.Common;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    public partial class RetailHelper
    {
        #region 社区药品代扫码
        /// <summary>
        /// 社区药品代扫码
        /// </summary>
        /// <param name="data"></param>
        /// <param name="row"></param>
        /// <param name="vflag"></param>
        /// <param name="RetailPtypeCon"></param>
        /// <param name="weight"></param>
        public void ShowKwTc(IHashObject data, IHashObject row, int vflag, bool RetailPtypeCon, decimal weight = 1,decimal total = 0,bool isCostHand=false)
        {
            // okFlag is captured by both dialog handlers below: the Ok handler sets it, and the
            // Closed handler reads it to decide whether the chosen location is copied into the
            // row.
            bool okFlag = false;
            bool isClosed = false;
            // When the scanned data already carries a location id, no dialog is shown and the
            // location is resolved from the kwtype base-info cache.
            if (!string.IsNullOrEmpty(data.GetValue<string>("kwtypeid")))
            {
                string kwtypeid = data.GetValue<string>("kwtypeid", string.Empty);
                IHashObject temp = CarpaClient.AppUtilsClient.GetbaseInfoCach("kwtype", kwtypeid);
                row["kwtypeid"] = temp.GetValue<string>("kwtypeid", string.Empty);
                row["kwusercode"] = temp.GetValue<string>("kwusercode", string.Empty);
                row["kwfullname"] = temp.GetValue<string>("kwfullname", string.Empty);
                // With isCostHand the batch step runs first; ShowBatchPtype ends in
                // SelectPtypeGoodsBatchAft itself, so the return keeps the row from being
                // processed twice.
                if (isCostHand)
                {
                   ShowBatchPtype(data, row, vflag, RetailPtypeCon,weight,total);
                   return;
                }
                SelectPtypeGoodsBatchAft(RetailPtypeCon, data, row, vflag, weight, total);
            }
            else
            {
                // No location in the data, so a location selector is opened and the rest of the
                // work moves into its Closed handler.
                TcBasePageAction kwAction = new TcBasePageAction();
                GraspXWSelectorEdit mode = new GraspXWSelectorEdit();
                mode.TypeName = "kwtype";
                // Works on a clone of the registered kwtype selector, drops the businesstype and
                // empty units, and filters by the row's product and the bill's warehouse with mode
                // KW.
                SelectorMode selector = GraspSelectorManager.FindSelector("kwtype", "kwtype").Clone();
                selector.Units.Remove(SelectorUnit.businesstype);
                selector.Units.Remove(SelectorUnit.empty);
                selector.Param["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
                selector.Param["ktypeid"] = retailBillAction.ktypeid;
                selector.Param["smode"] = "KW";
                mode.Mode = selector;
                kwAction.Form.Tag = mode;
                kwAction.PageParams["basetype"] = "kw";
                kwAction.ExecuteModal();
                kwAction.Form.Ok += new System.EventHandler<CancelEventArgs>(
                    delegate(object send, CancelEventArgs arg)                
                        {
                            okFlag = true;
                        }
                        );
                kwAction.Form.Closed += new System.EventHandler(
                    delegate(object send1, EventArgs arg1)
                    {
                        if (isClosed)
                        { return; }

                        // If the dialog closes without Ok, the row still goes on to
                        // SelectPtypeGoodsBatchAft, with no location and without the batch step
                        // even when isCostHand is set.
                        if (okFlag)
                        {
                            IHashObjectList temp = ((TcBasePageAction)kwAction.Form.Action).ReturnRowDataList;
                            // Only the first returned location row is used.
                            IHashObject kw = temp[0];
                            row["kwtypeid"] = kw.GetValue<string>("kwtypeid", string.Empty);
                            row["kwusercode"] = kw.GetValue<string>("kwusercode", string.Empty);
                            row["kwfullname"] = kw.GetValue<string>("kwfullname", string.Empty);
                            if (isCostHand)
                            {
                                ShowBatchPtype(data, row, vflag, RetailPtypeCon, weight, total);
                                return;
                            }
                        }
                        SelectPtypeGoodsBatchAft(RetailPtypeCon, data, row, vflag, weight, total);
                        return;
                    }
                    );
            }            
        }

        /// <summary>
        /// Opens the goods-batch page for the row's product, warehouse, location and sltypeid, then
        /// hands the picked batch to GetBatchData.
        /// </summary>
        private void ShowBatchPtype(IHashObject data, IHashObject row, int vflag, bool RetailPtypeCon, decimal weight = 1, decimal total = 0)
        {
            PtypeGoodsBacthAction goodsBathAction = new PtypeGoodsBacthAction();
            goodsBathAction.PageParams["ptypeid"] = row.GetValue<string>("ptypeid");
            goodsBathAction.PageParams["ktypeid"] = retailBillAction.ktypeid;
            goodsBathAction.PageParams["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
            goodsBathAction.PageParams["sltypeid"] = row.GetValue<string>("sltypeid", string.Empty);
            goodsBathAction.PageParams["btypeid"] = string.Empty;
            goodsBathAction.PageParams["pubmode"] = "G";
            goodsBathAction.PageParams["kwmancode"] = row.GetValue<int>("kwmancode", 0);
            // Under TraDevVersion 4 the page's GetShowBatchFlag is checked first; a flag of zero
            // or more loads the batch data straight away without showing the page, and only a
            // negative flag falls through to the modal page.
            if (SysData.TraDevVersion == 4)
            {
                int showBatchFlag = goodsBathAction.GetShowBatchFlag();
                if (showBatchFlag > 0)
                {
                    GetBatchData(data, row, vflag, RetailPtypeCon, goodsBathAction, weight, total);
                    return;
                }
                if (showBatchFlag == 0)
                {
                    GetBatchData(data, row, vflag, RetailPtypeCon, goodsBathAction, weight, total);
                    return;
                }
            }
            goodsBathAction.ExecuteModal();
            // Ok and Cancel both continue through GetBatchData, so the row is added whichever
            // button closes the batch page, carrying whatever GoodsTemp holds at that point.
            goodsBathAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                GetBatchData(data, row, vflag, RetailPtypeCon, goodsBathAction, weight, total);
            };
            goodsBathAction.Form.Cancel += delegate(object sender1, CancelEventArgs e1)
            {
                GetBatchData(data, row, vflag, RetailPtypeCon, goodsBathAction, weight, total);
            };
        }

        /// <summary>
        /// Copies the batch chosen on the batch page from GoodsTemp into the row, then continues to
        /// SelectPtypeGoodsBatchAft.
        /// </summary>
        private void GetBatchData(IHashObject data, IHashObject row, int vflag, bool RetailPtypeCon, PtypeGoodsBacthAction goodsBathAction, decimal weight = 1, decimal total = 0)
        {
            row["prodate"] = goodsBathAction.GoodsTemp.GetValue<string>("prodate", string.Empty);
            row["usefulenddate"] = goodsBathAction.GoodsTemp.GetValue<string>("usefulenddate", string.Empty);
            // blockno, goodsno and costprice are written to both the row and the scanned data;
            // goodsno is taken from the goodsorder key.
            row["blockno"] = data["blockno"] = goodsBathAction.GoodsTemp.GetValue<string>("blockno");
            row["goodsbatchid"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);
            row["goodsno"] = data["goodsno"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsorder");
            row["costprice"] = data["costprice"] = goodsBathAction.GoodsTemp.GetValue<string>("costprice");
            SelectPtypeGoodsBatchAft(RetailPtypeCon, data, row, vflag, weight, total);
        }
        
        /// <summary>
        /// Final step for a scanned product: either merges it into a matching grid line or appends
        /// it as a new line, then runs the follow-up windows and promotion calculation.
        /// </summary>
        public void SelectPtypeGoodsBatchAft(bool RetailPtypeCon,IHashObject data, IHashObject row, int vflag, decimal weight = 1, decimal total = 0)
        {
            if (SysData.TraDevVersion == 3)
            {
                // Under TraDevVersion 3, ToComputerData is run on the row and data before anything
                // else.
                ToComputerData(row, data);
            }
            IHashObject newRowData = null;
            row["ktypeid"] = retailBillAction.ktypeid;
            // For a TraDevVersion 4 return bill, the location is read again from the scanned
            // data's kwtypeid. This overwrites any location picked in the selector dialog.
            if (SysData.TraDevVersion == 4 && (VchType)retailBillAction.vchType == VchType.TradeToReturn)
            {
                string kwtypeid = data.GetValue<string>("kwtypeid", string.Empty);
                IHashObject temp = CarpaClient.AppUtilsClient.GetbaseInfoCach("kwtype", kwtypeid);
                row["kwtypeid"] = temp.GetValue<string>("kwtypeid", string.Empty);
                row["kwusercode"] = temp.GetValue<string>("kwusercode", string.Empty);
                row["kwfullname"] = temp.GetValue<string>("kwfullname", string.Empty);            
            }
            // tmpPrice is the scanned price, 0 when absent; it is used below to derive a quantity
            // from an amount.
            decimal tmpPrice = data.GetValue<decimal>("price", 0);            
            // With the system-wide combine setting on, the row is checked for barcode combining
            // and matched against the grid's saved rows; any match forces the merge path.
            if (CarpaClient.SysData.RetailPtypeCon == true)
            {                
                CarpaClient.Vch.ClientBillUtils.CheckVchtypeBarCodeCombine(row, BillType.Bill, retailBillAction.vchType, retailBillAction.ktypeid, string.Empty, "Grid");
                newRowData = CarpaClient.Vch.ClientBillUtils.GetDupRow(row, retailBillAction.Form.Grid.SaveData(), BillType.Bill, retailBillAction.vchType);
                if (newRowData.Count > 0)
                {
                    RetailPtypeCon = true;
                }
            }
            // When the caller passes RetailPtypeCon true but the system setting is off, newRowData
            // is still null when handed to the merge handler.
            if (RetailPtypeCon == true)
            {
                // The merge runs through Dispatcher.BeginInvoke, so it is queued on the form's UI
                // thread and happens after this method returns.
                retailBillAction.Form.Dispatcher.BeginInvoke(delegate()
                {                  
                    retailBillAction.Form.RetailPtypeColmun_Modified(newRowData, row, tmpPrice, weight, total);
                });
            }
            else
            {
                // Append path: clears the scan box, marks that the bill has a product, and lets
                // ToRowData complete the row before quantities are set.
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.havePtype = true;
                retailBillAction.ToRowData(row);
                int pgmancode = row.GetValue<int>("pgmancode", 0);
                int snmancode = row.GetValue<int>("snmancode", 0);
                // The passed weight becomes the quantity only for rows without serial management,
                // and either without promotion management or with promotion code 2 on a return.
                if ((pgmancode == 0 || (pgmancode == 2 && retailBillAction.vchType == VchType.TradeToReturn)) && snmancode == 0)
                    row["qty"] = weight;
                // A zero weight means the quantity is derived from the amount. For example, total
                // 25 and price 10 give qty 2.5 after FormatQty. With price 0 the quantity stays 0.
                if (weight == 0)
                {
                    weight = tmpPrice == 0 ? weight : CarpaClient.FormatData.FormatQty(total / tmpPrice);
                    row["qty"] = weight;
                    ClientBillUtils.RowComput(row, "qty");
                }
                // A non-zero total overrides the row amount, and the row is recomputed from the
                // total.
                if (total != 0)
                {
                    row["total"] = total;
                    ClientBillUtils.RowComput(row, "total");
                } 
                retailBillAction.Form.Grid.AppendRowData(row);
                SetHangBtnText();

                // TraDevVersion 2 sale with promotion management opens the promotion accumulation
                // window for the newly selected row. The promotion quantity is then recalculated
                // unless the product's pdummy flag is "1", and the method returns.
                if (SysData.TraDevVersion == 2 && (VchType)retailBillAction.vchType == VchType.Trade && row.GetValue<int>("pgmancode", 0) != 0)
                {
                    PopUpMxmMangeInput(retailBillAction.Form.Grid.SelectedRowIndex, retailBillAction.Form.Grid, row);

                    if (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")
                    {
                        retailBillAction.CalcPromoSingFullQty("", "");
                    }
                    return;
                }
                else if (SysData.TraDevVersion == 2 && (VchType)retailBillAction.vchType == VchType.TradeToReturn && row.GetValue<int>("pgmancode", 0) == 1)
                {
                    PopUpMxmInput(retailBillAction.Form.Grid.SelectedRowIndex, retailBillAction.Form.Grid, row);

                    if (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")
                    {
                        retailBillAction.CalcPromoSingFullQty("", "");
                    }
                    return;
                }
                else if (SysData.TraDevVersion == 3 && row.GetValue<int>("snmancode", 0) != 0 && vflag == 0)
                {                				
				    PopUpSnCodeWindow(retailBillAction.Form.Grid.SelectedRowIndex, retailBillAction.Form.Grid, row);
                }
                // Products whose pdummy flag is "1" are left out of the single-item promotion
                // quantity calculation.
                if (AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")
                {
                    retailBillAction.CalcPromoSingFullQty("", "");
                }
            }

        }

        #endregion 社区药品代扫码

        #region 明细促销输入窗口
        /// <summary>
        /// 明细促销输入窗口
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        public void PopUpMxmInput(Int32 rowIndex, DataGrid grid, IHashObject rowData)
        {
            // Rows without promotion management (pgmancode 0) need no promotion details, so no
            // window is opened.
            if (rowData.GetValue<Int32>("pgmancode", 0) == 0)
            {
                return;
            }

                MxmInputAction mxmAction = new MxmInputAction();
                mxmAction.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid");
                mxmAction.PageParams["mode"] = "I";
                // The window's view depends on the bill's current state, and it is preloaded with
                // the row's existing promotion detail, quantities, unit and the bill's warehouse.
                mxmAction.PageParams["view"] = TradeversionManager.GetPgView(retailBillAction.billCurrentState);
                mxmAction.PageParams["pgdetail"] = rowData.GetValue<string>("pgdetail", string.Empty);
                mxmAction.PageParams["qty"] = rowData.GetValue<decimal>("qty", 0);
                mxmAction.PageParams["pgholinqty"] = rowData.GetValue<decimal>("pgholinqty", 0);
                mxmAction.PageParams["holqty"] = rowData.GetValue<decimal>("pgholqty", 0);
                mxmAction.PageParams["unit"] = rowData.GetValue<string>("unit");
                mxmAction.PageParams["ktypeid"] = retailBillAction.ktypeid;
                mxmAction.PageParams["pgdetailstr"] = rowData.GetValue<string>("pgdetailstr", string.Empty); //明细方案数组字符串
                mxmAction.ExecuteModal();
                mxmAction.Form.Ok += new System.EventHandler<CancelEventArgs>(
                    delegate(object sender1, CancelEventArgs e1)
                    {
                        // The Ok handler edits the grid's currently selected row, not necessarily
                        // the rowData passed in.
                        IHashObject rowData1 = grid.SelectedRowData;
                        // The new quantity is parsed from the window's text; text that is not a
                        // number makes Convert.ToDecimal throw.
                        decimal newQty = Convert.ToDecimal(mxmAction.Form.Qty.Text);

                        // A blank retail price counts as 0. The quantity times retail price may
                        // not exceed 1,000,000,000, for example 2,000 × 600,000 = 1.2 billion is
                        // rejected. The quantity is then restored from rowData, a message is shown
                        // and nothing else is applied.
                        decimal temp = newQty * (CustomString.Empty(rowData1.GetValue<string>("retailprice", string.Empty)) ? 0 : rowData1.GetValue<decimal>("retailprice", 0));
                        if (temp > 1000000000)
                        {                            
                            rowData1["qty"] = rowData.GetValue<decimal>("qty",0);
                            grid.ModifySelectedRowData(rowData1);
                            CarpaClient.GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                            return;
                        }
                        // The same 1,000,000,000 limit is checked against the sale price.
                        temp = newQty * (CustomString.Empty(rowData1.GetValue<string>("price",string.Empty)) ? 0 : rowData1.GetValue<decimal>("price",0));
                        if (temp > 1000000000)
                        {
                            rowData1["qty"] = rowData.GetValue<decimal>("qty",0);
                            grid.ModifySelectedRowData(rowData1);
                            CarpaClient.GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值！");
                            return;
                        }
                        // Copies the window's promotion detail, promotion and reciprocal
                        // quantities, detail array and quantity into the row.
                        rowData1["pgdetail"] = mxmAction.pgDetailStr;
                        rowData1["pgholinqty"] = mxmAction.Form.PgQty.Text;
                        rowData1["pgholqty"] = mxmAction.Form.HolQty.Value;
                        rowData1["pgdetailstr"] = mxmAction.returnValue; //返回明细方案数组
                        rowData1["qty"] = mxmAction.Form.Qty.Text;
                        // A zero discount is replaced by 1 before the row is recomputed from its
                        // quantity and written back to the selected grid line.
                        rowData1["discount"] = rowData1.GetValue<decimal>("discount", 0) == 0 ? 1 : rowData1.GetValue<decimal>("discount", 0);
                        ClientBillUtils.RowComput(rowData1, "qty");
                        grid.ModifySelectedRowData(rowData1);
                    });
        }

        /// <summary>
        /// 退货促销累加窗口
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        public void PopUpMxmMangeInput(Int32 rowIndex, DataGrid grid, IHashObject rowData)
        {
            // Same guard as PopUpMxmInput: without promotion management there is nothing to enter.
            if (rowData.GetValue<Int32>("pgmancode", 0) == 0)
            {
                return;
            }

            // Opens the accumulation window in mode S with type 1. Used, promotion and reciprocal
            // quantities are formatted with FormatQty, and the row's promotion code, cost price
            // and batch fields are passed so the window knows the batch.
            MxmMangeInputAction mxmAction = new MxmMangeInputAction();
                mxmAction.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid");
                mxmAction.PageParams["mode"] = "S";
                mxmAction.PageParams["view"] = TradeversionManager.GetPgView(retailBillAction.billCurrentState);
                mxmAction.PageParams["pgdetail"] = rowData.GetValue<string>("pgdetail", string.Empty);
                mxmAction.PageParams["qty"] = CarpaClient.FormatData.FormatQty(rowData.GetValue<decimal>("qty", 0)); //已使用数量
                mxmAction.PageParams["pgholinqty"] = CarpaClient.FormatData.FormatQty(rowData.GetValue<decimal>("pgholinqty", 0)); //促销量（不含互惠量）已使用促销量
                mxmAction.PageParams["holqty"] = CarpaClient.FormatData.FormatQty(rowData.GetValue<decimal>("pgholqty", 0)); //互惠量（不含促销量） 已使用互惠量
                mxmAction.PageParams["unit"] = rowData.GetValue<string>("unit");
                mxmAction.PageParams["ktypeid"] = retailBillAction.ktypeid;
                mxmAction.PageParams["pgmancode"] = rowData.GetValue<int>("pgmancode", 0);
                mxmAction.PageParams["pgdetailstr"] = rowData.GetValue<string>("pgdetailstr", string.Empty);
                mxmAction.PageParams["type"] = 1;
                mxmAction.PageParams["costprice"] = rowData.GetValue<decimal>("costprice", 0);
                mxmAction.PageParams["blockno"] = rowData.GetValue<string>("blockno", string.Empty);
                mxmAction.PageParams["prodate"] = rowData.GetValue<string>("prodate", string.Empty);
                mxmAction.PageParams["usefulenddate"] = rowData.GetValue<string>("usefulenddate", string.Empty);            
                mxmAction.ExecuteModal();
                mxmAction.Form.Ok += new System.EventHandler<CancelEventArgs>(
                    delegate(object sender1, CancelEventArgs e1)
                    {
                        // This handler edits the passed rowData object itself and writes it back
                        // at rowIndex rather than at the selected row.
                        IHashObject rowData1 = rowData; 
                        // Quantities here come from the window's properties instead of its text
                        // boxes.
                        decimal newQty = Convert.ToDecimal(mxmAction.Qty);
                        // Only the retail-amount limit of 1,000,000,000 is checked on this path;
                        // on overflow the quantity is restored from rowData and the change is
                        // abandoned.
                        decimal temp = newQty * (CustomString.Empty(rowData1.GetValue<string>("retailprice",string.Empty)) ? 0 : rowData1.GetValue<decimal>("retailprice",0));
                        if (temp > 1000000000)
                        {
                            rowData1["qty"] = rowData.GetValue<decimal>("qty",0);
                            grid.ModifySelectedRowData(rowData1);
                            CarpaClient.GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                            return;
                        }

                        // The row is recomputed from the new quantity after the promotion fields
                        // are copied and the discount is set.
                        rowData1["pgdetail"] = mxmAction.pgDetailStr;
                        rowData1["pgholinqty"] = mxmAction.PgQty;
                        rowData1["qty"] = mxmAction.Qty;
                        rowData1["pgholqty"] = mxmAction.HolQty;
                        rowData1["discount"] = rowData1.GetValue<decimal>("discount", 0) == 0 ? 1 : rowData1.GetValue<decimal>("discount", 0);
                        ClientBillUtils.RowComput(rowData1, "qty");
                        // Besides the detail string and array, this path also stores the window's
                        // returned detail data on the row.
                        rowData1["pgdetaildata"] = mxmAction.returnData;
                        rowData1["pgdetailstr"] = mxmAction.returnValue; //返回明细方案数组

                        grid.ModifyRowData(rowIndex, rowData1, true);
                    });
        }
        #endregion
    }
}
