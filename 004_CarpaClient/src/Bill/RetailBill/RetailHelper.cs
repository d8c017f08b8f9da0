/*
 * Applies keyboard-driven edits (quantity, secondary-unit quantity, serial numbers, unit price and
 * line discount) to the selected row of the retail bill grid, and adds goods to the bill from a
 * typed or scanned code. Each edit opens a prompt or dialog and passes the result to CheckQty or
 * CheckDiscount. Those two methods check the value's range and the overflow of the computed
 * amount, write it into the row hash, and run a GridCalculateHelper recalculation between
 * GridRowData.FromHash and FillHash. They then push the row back with ModifySelectedRowData. Goods
 * entry runs from SelectPtype through the service lookup into LoadPtypeInfo, which picks a batch,
 * location or plain loading path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using ClientCommon = CarpaClient;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    /// <summary>
    /// 零售单辅助类
    /// </summary>
    public partial class RetailHelper
    {
        #region 修改一般数量
        /// <summary>
        /// 修改数量
        /// </summary>
        public void ChangeQty()
        {
            // Every edit entry point starts from the grid's selected row; when no row is selected,
            // it only clears the input box and gives it focus again.
            IHashObject selectRow = retailBillAction.Form.Grid.SelectedRowData;
            if (selectRow == null)
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
                return;
            }
            // The order of these checks decides the editor. Under TraDevVersion 2, an outgoing
            // line with any nonzero pgmancode and a return line with pgmancode 1 get their own
            // popups. Under version 3, rows with snmancode set open the serial window. Only rows
            // that fall through every branch get the plain numeric prompt.
            if (SysData.TraDevVersion == 2 && retailBillAction.vchType == VchType.零售出库 && selectRow.GetValue<int>("pgmancode", 0) != 0)
            {
                PopUpMxmMangeInput(retailBillAction.Form.Grid.SelectedRowIndex, retailBillAction.Form.Grid, selectRow);
            }
            else if (SysData.TraDevVersion == 2 && retailBillAction.vchType == VchType.零售退货 && selectRow.GetValue<int>("pgmancode", 0) == 1)
            {
                PopUpMxmInput(retailBillAction.Form.Grid.SelectedRowIndex, retailBillAction.Form.Grid, selectRow);
            }
            else if (SysData.TraDevVersion == 3 && selectRow.GetValue<int>("snmancode", 0) != 0)
            {
                PopUpSnCodeWindow(retailBillAction.Form.Grid.SelectedRowIndex, retailBillAction.Form.Grid, selectRow);
            }
            else if (SysData.TraDevVersion == 2 && retailBillAction.vchType == VchType.零售退货 && selectRow.GetValue<int>("pgmancode", 0) == 2)
            {
                // A return line with pgmancode 2 edits two values in one dialog, the current qty
                // and pgholinqty, both seeded from the row.
                RetailInputQtyAction action = new RetailInputQtyAction();
                action.PageParams["qty"] = selectRow.GetValue<decimal>("qty", 0m);
                action.PageParams["pgholinqty"] = selectRow.GetValue<decimal>("pgholinqty", 0m);
                action.ExecuteModal();
                action.Form.Ok += delegate(object send1, CancelEventArgs e)
                {
                    // qty is applied first, then pgholinqty. CheckQty skips its range re-prompt
                    // and overflow check for pgholinqty, so that value is stored as entered.
                    this.CheckQty(action.qty, "qty");
                    this.CheckQty(action.pgqty, "pgholinqty");
                };
            }
            else
            {
                GraspMessageBox.Prompt("请输入", "请输入数量", 0m, DitDefInfo.DitQty, false, delegate(decimal? qty)
                {
                    this.CheckQty(qty, "qty"); //根据输入的数量对各项数据进行相关计算处理显示（CheckQty里进行计算显示的）
                });
            }
        }
        #endregion

        #region 修改序列号
        /// <summary>
        /// 修改序列号
        /// </summary>
        public void ChangeSnInput()
        {
            IHashObject selectRow = retailBillAction.Form.Grid.SelectedRowData;
            if (selectRow == null)
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
                return;
            }
            // Serial numbers can only be edited under TraDevVersion 3; with any other version this
            // does nothing beyond the row check.
            if (SysData.TraDevVersion == 3)
            {
                PopUpSnCodeWindow(retailBillAction.Form.Grid.SelectedRowIndex, retailBillAction.Form.Grid, selectRow);
            }
        }
        #endregion

        #region 修改副单位数量
        /// <summary>
        /// 修改副单位数量
        /// </summary>
        public void ChangeSideQty()
        {
            // Secondary-unit quantity is only editable when TraDevVersion is 1.
            if (SysData.TraDevVersion != 1)
            {
                return;
            }
            IHashObject selectRow = retailBillAction.Form.Grid.SelectedRowData;
            if (selectRow == null)
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                return;
            }
            GraspMessageBox.Prompt("请输入", "请输入副单位数量", 0m, DitDefInfo.DitQty, false, delegate(decimal? qty)
            {
                // The "sideqty" field is stored in sideqty. Because only "qty" triggers QtyChange,
                // the recalculation for this field goes through PriceChange.
                this.CheckQty(qty, "sideqty"); //调用CheckQty进行计算，注意传参
            });
        }
        #endregion

        #region 修改单价
        /// <summary>
        /// 修改单价
        /// </summary>
        public void ChangePrice()
        {
            // Permission 854 with 查看执行 is needed to change a unit price.
            CheckErrorClearText(!LimitUtils.Limit(854, OperatorLimit.查看执行), "您没有“修改单价【查看执行】”权限！");
            IHashObject selectRow = retailBillAction.Form.Grid.SelectedRowData;
            if (selectRow == null)
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
                return;
            }
            // The line state string is turned into a number. States 1 and 3, and any row carrying
            // a promovchcode, refuse price edits.
            int intValue = AppUtilsClient.BillStateToInt(selectRow.GetValue<string>("pstutas", string.Empty));
            CheckErrorClearText(intValue == 1, "赠品不能修改单价。");
            CheckErrorClearText(intValue == 3, "促销商品不能修改单价。");
            CheckErrorClearText(selectRow.GetValue<int>("promovchcode", 0) != 0, "特价商品不能修改单价。");
            GraspMessageBox.Prompt("请输入", "请输入单价", 0m, DitDefInfo.DitPrice, false, delegate(decimal? price)
            {
                decimal? num = price;
                decimal value = -100000m;
                // Only the exact value -100000 clears the input without touching the row; every
                // other result, null included, goes to CheckQty with the "price" field.
                if ((num.GetValueOrDefault() == value & num.HasValue))
                {
                    retailBillAction.Form.InputCode.Text = string.Empty;
                    retailBillAction.Form.InputCode.Focus(true);
                }
                else
                {
                    this.CheckQty(price, "price");
                }
            });
        }
        #endregion

        #region 修改折扣
        /// <summary>
        /// 修改折扣
        /// </summary>
        public void ChangeDiscount()
        {
            // Permission 855 is needed to change a line discount.
            CheckErrorClearText(!CarpaClient.Common.LimitUtils.Limit(855, OperatorLimit.查看执行), "您没有“修改单品折扣【查看执行】”权限！");
            IHashObject selectRow = retailBillAction.Form.Grid.SelectedRowData;
            if (selectRow == null)
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                return;
            }
            // The discount can only be edited when the grid has a "discount" column configured.
            // The state and special-price rules that follow match those in ChangePrice.
            CheckErrorClearText(!CarpaClient.Vch.ClientBillUtils.GridColumnIsExist(retailBillAction.Form.Grid, "discount"), "没有配置折扣字段，不能修改折扣。");
            CheckErrorClearText(CarpaClient.Vch.ClientBillUtils.BillStateToInt(selectRow) == 1, "赠品不能修改单品折扣。");
            CheckErrorClearText(CarpaClient.Vch.ClientBillUtils.BillStateToInt(selectRow) == 3, "促销商品不能修改单品折扣。");
            CheckErrorClearText(selectRow.GetValue<int>("promovchcode", 0) != 0, "特价商品不能修改单品折扣。");
            // The percent prompt uses two fewer decimal places than DitDiscount. CheckDiscount
            // later divides the value by 100, which moves it two places.
            GraspMessageBox.Prompt("请输入", "请输入单品折扣(%)", 0m, DitDefInfo.DitDiscount - 2, false, delegate(decimal? discount)
            {
                if ((discount == -1000000000m && discount.HasValue) || (discount == -100000m && discount.HasValue))
                {
                    retailBillAction.Form.InputCode.Text = string.Empty;
                }
                else
                {
                    CheckDiscount(discount);
                }
            });
        }

        /// <summary>
        /// 检查折扣
        /// </summary>
        /// <param name="discount">折扣</param>
        private void CheckDiscount(decimal? discount)
        {
            // The sentinel check is repeated here because this method is also reached from its own
            // re-prompt, not only from ChangeDiscount.
            if (discount == -1000000000m || discount == -100000m)
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                return;
            }
            // A zero or negative percentage shows an error and then prompts again. Each new answer
            // comes back into this method, so the loop goes on until a positive value or -100000
            // is entered.
            if (discount <= 0)
            {
                string aMsg = "数据录入错误，请重新输入。";
                GraspMessageBox.Show(aMsg, (MessageBoxShowClosedHandler)(() =>
                    {
                        GraspMessageBox.Prompt("请输入", "请输入单品折扣(%)", 0m, DitDefInfo.DitDiscount - 2, false, delegate(decimal? newDiscount)
                        {
                            if (newDiscount == -100000m && newDiscount.HasValue)
                            {
                            }
                            else
                            {
                                CheckDiscount(newDiscount);
                            }
                        });
                    }
                ));
                return;
            }

            IHashObject selectRow = retailBillAction.Form.Grid.SelectedRowData;
            // Percentages above 1000 are capped: an input of 1500 becomes 1000, which is stored as
            // a factor of 10.
            if ((discount > 1000m) && (discount.HasValue))
            {
                discount = 1000m;
            }
            // Turns the percentage into a factor: 85 becomes 0.85 before FormatDiscountPer rounds
            // it.
            decimal? discount2 = discount / 100m;
            decimal num = FormatData.FormatDiscountPer(discount2);
            // The discounted amount must stay within 1,000,000,000. For example, a total of
            // 2,000,000,000 at 0.85 gives 1,700,000,000 and raises the message.
            if (Math.Abs(selectRow.GetValue<decimal>("total", 0m) * num) > 1000000000m)
            {
                CheckErrorClearText(true, "运算结果折后金额列超过允许的值，系统将自动还原为修改前的值。");
            }
            selectRow["discount"] = num;
            // The discount is written to the hash first, so that FromHash hands it to
            // DiscountChange. FillHash then copies the recalculated fields back before the grid
            // row is replaced.
            CalculateHandler.GridRowData rowData = new CalculateHandler.GridRowData();
            rowData.FromHash(selectRow);
            ClientCommon.GridCalculateHelper.DiscountChange(rowData);
            rowData.FillHash(selectRow);
            retailBillAction.Form.Grid.ModifySelectedRowData(selectRow);
            retailBillAction.Form.InputCode.Text = string.Empty;
        }
        #endregion

        #region 检查数量
        /// <summary>
        /// 检查数量
        /// </summary>
        /// <param name="qty">数量</param>
        /// <param name="dataField">数据域</param>
        private void CheckQty(decimal? qty, string dataField)
        {
            // Both sentinel values leave the row untouched and only reset the input box.
            if (qty == -1000000000m || qty == -100000m)
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
                return;
            }
            IHashObject selectRow = retailBillAction.Form.Grid.SelectedRowData;
            // Accepted values lie strictly between 0 and 1,000,000,000. An out-of-range value
            // shows "too large" or "enter a positive number" and then prompts again with the same
            // field.
            if (qty >= 1000000000m || qty <= 0m)
            {
                // For pgholinqty, or when the row's pgmancode is 2, an out-of-range value does not
                // prompt again and goes on to the calculation below.
                if ((!(dataField == "pgholinqty")) && (selectRow.GetValue<int>("pgmancode") != 2))
                {
                    string s = qty >= 1000000000m ? "数据信息过大，请重新输入。" : "请录入正数。";
                    GraspMessageBox.Show(s, (MessageBoxShowClosedHandler)(() =>
                        {
                            // The re-prompt label and precision follow the field: "price" uses
                            // DitPrice, and the other fields use DitQty with "副单位" added for
                            // sideqty.
                            string p = dataField == "sideqty" ? "副单位" : "";
                            string message = dataField == "price" ? "请输入单价" : "请输入" + p + "数量";
                            GraspMessageBox.Prompt("请输入", message, 0m, dataField == "price" ? DitDefInfo.DitPrice : DitDefInfo.DitQty, false, delegate(decimal? newQty)
                            {
                                if (newQty == -100000m && newQty.HasValue)
                                {
                                    retailBillAction.Form.InputCode.Text = string.Empty;
                                    retailBillAction.Form.InputCode.Focus(true);
                                }
                                else
                                {
                                    CheckQty(newQty, dataField);
                                }
                            });
                        }
                    ));
                    return;
                }
            }

            // The row's current price and discount are read here, before the row changes, for the
            // overflow estimate below.
            decimal num = FormatData.FormatPrice(selectRow.GetValue<decimal>("price", 0m));
            decimal num2 = 0m;
            decimal num3 = FormatData.FormatPrice(selectRow.GetValue<decimal>("discount", 0m));
            // For a price edit, the amount is the row's qty times the new price, so qty 3 at price
            // 2.5 gives 7.5. Every other field multiplies the new value by the current price, so 4
            // at price 2.5 gives 10.
            if (dataField.Equals("price"))
            {
                decimal qty2 = FormatData.GetHashObject<decimal>(selectRow, "qty", 0m);
                num2 = FormatData.FormatTotal(qty2 * qty);
            }
            else
            {
                num2 = FormatData.FormatTotal(qty * num);
            }
            // Both the amount and the amount times the discount must stay within 1,000,000,000.
            // pgholinqty is exempt from this check.
            if ((Math.Abs(num2) > 1000000000m || Math.Abs(num2 * num3) > 1000000000m) && (dataField != "pgholinqty"))
            {
                // On overflow, the value falls back to what the field already held, so the write
                // below puts back the old value instead of the new one.
                qty = selectRow.GetValue<decimal>(dataField, 0m);
                CheckErrorClearText(true, "运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
            }
            // Prices are rounded with FormatPrice and every quantity field with FormatQty before
            // the recalculation reads them.
            selectRow[dataField] = (dataField.Equals("price")) ? FormatData.FormatPrice(qty) : FormatData.FormatQty(qty);
            CalculateHandler.GridRowData gridRowData = new CalculateHandler.GridRowData();
            gridRowData.FromHash(selectRow);
            // Only "qty" uses QtyChange; "price", "sideqty" and "pgholinqty" all go through
            // PriceChange.
            if (dataField.Equals("qty"))
            {
                CarpaClient.GridCalculateHelper.QtyChange(gridRowData);
            }
            else
            {
                CarpaClient.GridCalculateHelper.PriceChange(gridRowData);
            }
            gridRowData.FillHash(selectRow);
            // pgholinqty is written again after FillHash, so the value left in the row is the
            // value passed in, whatever FillHash wrote to that field.
            if (dataField == "pgholinqty")
            {
                selectRow["pgholinqty"] = qty;
            }
            retailBillAction.Form.Grid.ModifySelectedRowData(selectRow);
            // After a main-quantity change, the single-item full-quantity promotion is
            // recalculated for this goods id and unit.
            if (dataField.Equals("qty"))
            {
                string ptypeid = selectRow.GetValue<string>("ptypeid", string.Empty);
                string unit = selectRow.GetValue<string>("unit", string.Empty);
                retailBillAction.CalcPromoSingFullQty(ptypeid, unit);
            }
            retailBillAction.Form.InputCode.Text = string.Empty;
            retailBillAction.Form.InputCode.Focus(true);
        }
        #endregion

        ///检查商品
        public void SelectPtype(string aStr)
        {
            // bElec, weight and total are only filled when the code is read as a scale barcode;
            // otherwise the later LoadPtypeInfo call keeps its default weight of 1.
            bool bElec = false;
            string barCode = string.Empty;
            decimal weight = 0;
            decimal total = 0;
            // Scale barcodes are only parsed when electronic scales are enabled, the input is not
            // empty and fStatus is 0. On success, the lookup uses the extracted barcode instead of
            // the raw input.
            if (SysCon.ElectronicScales && !aStr.Empty() && retailBillAction.fStatus == 0)
            {
                bElec = DealElecBar(aStr, out barCode, out weight, out total);
                if (bElec)
                    aStr = barCode;
            }
            // When fStatus is 0, the serial-number selector may handle the input itself, and then
            // no goods lookup is made.
            if (retailBillAction.fStatus == 0 && PopupSNCodeSelecter(aStr, weight))
                return;
            // The goods lookup runs asynchronously with the current location, today's date and the
            // member card number; the rest of the logic runs in the callback.
            retailBillAction.Service.GetSelectBaseInfo("ltPtype", retailBillAction.fStatus, aStr, retailBillAction.ktypeid, FormatData.DateTimeToDate(DateTime.Now), retailBillAction.FVipNo, delegate(IList list)
            {
                if (list == null || list.Count == 0)
                {
                    retailBillAction.Form.msgPlayer.Stop();
                    retailBillAction.Form.msgPlayer.Play();
                    CheckErrorClearText(true, "没有查询到所要的信息。");
                }
                // An empty query never loads anything, even when results were returned.
                if (aStr.Empty())
                {
                    return;
                }
                switch (retailBillAction.fStatus)
                {
                    // fStatus values other than 0, 1 and 2 end the callback without loading.
                    default:
                        return;
                    case 0:
                    case 1:
                    case 2:
                        // A single match is loaded directly; several matches open a selection
                        // dialog.
                        if (list.Count == 1)
                        {
                            IHashObject data = list[0] as HashObject;
                            // In mode 1, when the typed code differs from the match's unit
                            // barcode, the barcode is fetched for the goods id, unit code and
                            // kwtypeid before loading.
                            if (retailBillAction.fStatus == 1 && aStr != data.GetValue<string>("ubarcode", string.Empty))
                            {
                                data["ubarcode"] = proxy.GetBarcodeUnitOne(data.GetValue<string>("ptypeid", string.Empty), data.GetValue<int>("ucode", 0), data.GetValue<string>("kwtypeid", string.Empty));
                            }
                            // Scale items pass vflag 0 with the parsed weight and total; other
                            // items use the defaults.
                            if (bElec)
                                LoadPtypeInfo(data, 0, weight, total);
                            else
                                LoadPtypeInfo(data);
                        }
                        else
                        {
                            // The dialog gets the same query parameters as the service call, plus
                            // the operator id, together with the list already fetched.
                            IHashObject ptypeParam = new HashObject();
                            ptypeParam["lttype"] = "ltPtype";
                            ptypeParam["mode"] = retailBillAction.fStatus;
                            ptypeParam["qry"] = aStr;
                            ptypeParam["ktypeid"] = retailBillAction.ktypeid;
                            ptypeParam["date"] = FormatData.DateTimeToDate(DateTime.Now);
                            ptypeParam["operatorid"] = UserInfo.UserID;
                            ptypeParam["vipcardid"] = retailBillAction.FVipNo;
                            RetailSelectBaseinfoAction ptypeAction = new RetailSelectBaseinfoAction();
                            ptypeAction.retailForm = retailBillAction.Form;
                            ptypeAction.PageParams["lttype"] = "ltPtype";
                            ptypeAction.PageParams["param"] = ptypeParam;
                            ptypeAction.list = list;
                            aStr = null;
                            ptypeAction.ExecuteModal();
                            ptypeAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                            {
                                IHashObject returnD = ptypeAction.ReturnData;
                                // For a row picked from the dialog, the unit barcode is always
                                // fetched again before loading, whatever mode the lookup ran in.
                                returnD["ubarcode"] = proxy.GetBarcodeUnitOne(returnD.GetValue<string>("ptypeid", string.Empty), returnD.GetValue<int>("ucode", 0), returnD.GetValue<string>("kwtypeid", string.Empty));
                                if (bElec)
                                    LoadPtypeInfo(returnD, 0, weight, total);
                                else
                                    LoadPtypeInfo(returnD);
                            };
                        }
                        return;
                }
            });
        }

        /// <summary>
        /// Loads one goods row into the bill: it fetches the retail details for data, checks that
        /// the save option allows the item, and hands both hashes to the path that fits the item's
        /// cost mode and location tracking.
        /// </summary>
        private void LoadPtypeInfo(IHashObject data, int vflag = 0, decimal weight = 1, decimal total = 0m)
        {
            // The ZlClear and ZlTotal state on retailBillAction is reset before each item is
            // added.
            retailBillAction.ZlClear = false;
            retailBillAction.ZlTotal = 0m;
            // The bill's location is written into the request data, so the details come back for
            // that location.
            data["ktypeid"] = retailBillAction.ktypeid;
            // RetailPtypeCon is always false here and is passed by value to each loading path.
            bool RetailPtypeCon = false;
            retailBillAction.Service.GetRetailPtypeInfo(data, delegate(IHashObject row)
            {
                if (row == null)
                {
                    return;
                }
                // The unit barcode resolved during the lookup is carried over to the detail row,
                // which the service call does not fill.
                row["ubarcode"] = data.GetValue<string>("ubarcode", string.Empty);
                // A missing retail_save_option counts as empty. Strict serial items (snmancode 1)
                // and cost mode 3 items are only allowed when the option equals "1".
                string sSaveOpt = SysData.GetSysData("retail_save_option") == null ? string.Empty : SysData.GetSysData("retail_save_option").ToString();
                CheckErrorClearText(row.GetValue<int>("snmancode", 0) == 1 && !sSaveOpt.Equals("1"), "录入出错，零售单只有在直接过账的情况下才支持严格序列号商品！");
                CheckErrorClearText(row.GetValue<int>("costmode", 0) == 3 && !sSaveOpt.Equals("1"), "录入出错，零售单只有在直接过账的情况下才支持成本算法是\"手工指定法\"的商品！");
                // XWGetOneTrackPrice runs on the request data before the loading path is chosen.
                XWGetOneTrackPrice(data);
                // Outgoing lines of cost mode 3 items with goodsorder 0 need batch selection:
                // under TraDevVersion 4 with kwmancode 1 this goes through ShowKwTc with its flag
                // true, otherwise through ShowBatchPtype. Other location-tracked outgoing items
                // call ShowKwTc with the flag false, and everything else goes to
                // SelectPtypeGoodsBatchAft.
                if (data.GetValue<int>("goodsorder", 0) == 0 && row.GetValue<int>("costmode", 0) == 3 && retailBillAction.vchType == VchType.零售出库)
                {
                    if (SysData.TraDevVersion == 4 && row.GetValue<int>("kwmancode", 0) == 1)
                        ShowKwTc(data, row, vflag, RetailPtypeCon, weight, total, true);
                    else
                        ShowBatchPtype(data, row, vflag, RetailPtypeCon, weight, total);
                }
                else if (SysData.TraDevVersion == 4 && row.GetValue<int>("kwmancode", 0) == 1 && retailBillAction.vchType == VchType.零售出库)
                    ShowKwTc(data, row, vflag, RetailPtypeCon, weight, total, false);
                else
                    SelectPtypeGoodsBatchAft(RetailPtypeCon, data, row, vflag, weight, total);
            });
        }
    }
}
