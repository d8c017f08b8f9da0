/*
 * Retail checkout helpers that act on the shared retailBillAction: its form controls, detail grid,
 * service calls and bill state. They apply a whole-bill default discount to grid rows, run the
 * shift hand-over with its hung-bill check, validate every row before settlement, open batch
 * selection for rows with cost mode 3, take a manual wipe-off amount, and fill a row's price and
 * discount from the pricing result. Prompts and service calls answer through callbacks, so each
 * flow finishes inside nested lambdas rather than in the calling method. Most flows finish by
 * clearing InputCode and giving it focus again.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    using Math = System.Math;
    /// <summary>
    /// 零售助手
    /// </summary>
    public partial class RetailHelper
    {
        /// <summary>
        /// Every method reads and writes through this action, so it must be set before any of them
        /// is called.
        /// </summary>
        private RetailBillAction retailBillAction;

        /// <summary>
        /// 检查默认折扣
        /// </summary>
        /// <param name="discount">折扣</param>
        private void CheckDefDiscount(decimal? discount)
        {
            // Prompt results equal to either of these two values are not treated as discounts; the
            // input box is cleared and focused and nothing changes.
            if (discount == -1000000000M ||
                discount == -100000M)
            {
                this.retailBillAction.Form.InputCode.Text = string.Empty;
                this.retailBillAction.Form.InputCode.Focus(true);
                return;
            }
            // Caps the entered percentage: 1050 gives 10.5, which is over 10, so 1000 is used;
            // 1000 gives exactly 10 and is kept.
            if (discount / 100 > 10)
            {
                discount = 1000;
            }
            // A negative entry shows a message and then prompts again, passing the new value back
            // into this method, so the checks repeat until a usable value arrives.
            if (discount < 0)
            {
                string s = "请录入正数。";
                GraspMessageBox.Show(s, delegate
                {
                    GraspMessageBox.Prompt("请输入", "请输入整单折扣(%)", 0, CarpaClient.DitDefInfo.DitDiscount - 2, false, (newDiscount) =>
                    {
                        this.CheckDefDiscount(newDiscount);
                    });
                });
                return;
            }
            // Zero falls back to the VIP discount: FDefDis takes FVipDis, and the label only
            // changes when a VIP number is set. Grid rows are not recalculated on this path.
            if (discount == 0)
            {
                this.retailBillAction.FDefDis = 0;
                if (this.retailBillAction.FVipNo != 0)
                {
                    this.retailBillAction.Form.lblDiscount.Text = this.retailBillAction.FVipDis.ToString();
                }
                this.retailBillAction.FDefDis = this.retailBillAction.FVipDis;
                this.retailBillAction.Form.InputCode.Text = string.Empty;
                this.retailBillAction.Form.InputCode.Focus(true);
                return;
            }
            // A positive value becomes the default discount, the label shows its formatted form
            // and ModDefDis pushes it into the grid rows.
            this.retailBillAction.FDefDis = (decimal)discount;
            this.retailBillAction.Form.lblDiscount.Text = CarpaClient.FormatData.FormatDiscountPer(discount).ToString();
            this.ModDefDis();
            this.retailBillAction.Form.InputCode.Text = string.Empty;
            this.retailBillAction.Form.InputCode.Focus(true);
        }

        /// <summary>
        /// 默认折扣改变
        /// </summary>
        public void ModDefDis()
        {
            // FDefDis is held as a percentage and is turned into a rate here, for example 85
            // becomes 0.85 before formatting; a zero result leaves every row unchanged.
            decimal stake = CarpaClient.FormatData.FormatDiscountPer(Convert.ToDecimal(this.retailBillAction.FDefDis / 100));
            if (stake == 0)
            {
                return;
            }
            var data = this.retailBillAction.Form.Grid.SaveData();
            foreach (IHashObject temp in data)
            {
                // Only rows with a discount column, a goods id, no promotion voucher (promovchcode
                // 0) and an empty pstutas take the default discount, so promotion-priced rows keep
                // their own price.
                if (ClientBillUtils.GridColumnIsExist(this.retailBillAction.Form.Grid, "discount") && !CustomString.Empty(temp.GetValue<string>("ptypeid", string.Empty)) && temp.GetValue<int>("promovchcode") == 0 && !(temp.GetValue<string>("pstutas") != ""))
                {
                    temp["discount"] = stake;
                    // RowComput recalculates the row's dependent amounts from the new discount,
                    // and ModifyRowData then writes it back at its __rowIndex.
                    ClientBillUtils.RowComput(temp, "discount");
                    this.retailBillAction.Form.Grid.ModifyRowData(temp.GetValue<int>("__rowIndex", 0), temp, true);
                }
            }
        }

        /// <summary>
        /// 交班
        /// </summary>
        public void LeaveWork()
        {
            // Both checks receive the same message: hand-over is refused while a VIP number is set
            // or the grid still holds rows.
            this.CheckErrorClearText(this.retailBillAction.FVipNo != 0, "当前单据没有完成，不能交班。");
            this.CheckErrorClearText(this.retailBillAction.Form.Grid.SaveData().Count > 0, "当前单据没有完成，不能交班。");
            // With no shift number there is nothing to hand over, so the method ends without
            // asking.
            if (this.retailBillAction.fWorkNum == 0)
            {
                return;
            }
            GraspMessageBox.Confirm("交班后将关闭零售POS界面，重新进入零售界面将开始\n新的班次，是否确认交班？", (ok) =>
            {
                if (!ok)
                {
                    return;
                }
                // When the callback value is false, the shift is closed on the server through
                // UpdateLeoWork and the form closes. When it is true, the user must confirm again,
                // the hung bills of this shift are deleted, and the form closes only if
                // DeleteHangBill returns a non-zero result.
                this.retailBillAction.Service.HaveHangBill(this.retailBillAction.fWorkNum, (isEmpty) =>
                {
                    if (!isEmpty)
                    {
                        this.retailBillAction.Service.UpdateLeoWork(this.retailBillAction.fWorkNum, (r) => { this.retailBillAction.Form.Close(); });
                        return;
                    }
                    GraspMessageBox.Confirm("您还有挂单没有处理，交班后挂单将被清空，您确定要交班吗？", (mrOK) =>
                    {
                        if (!mrOK)
                        {
                            return;
                        }
                        this.retailBillAction.Service.DeleteHangBill(this.retailBillAction.fWorkNum, (r) =>
                        {
                            if (r == 0)
                            {
                                return;
                            }
                            // The shift number is cleared before closing, and only on the delete
                            // path.
                            this.retailBillAction.fWorkNum = 0;
                            this.retailBillAction.Form.Close();
                        });
                    });
                });
            });
        }

        /// <summary>
        /// 结算
        /// </summary>
        public void DoLeoGain()
        {
            // Settling clears the hang flag first, so this bill is no longer handled as one being
            // hung.
            this.retailBillAction.pressHangFlag = false;
            var data = this.retailBillAction.Form.Grid.SaveData();
            this.CheckErrorClearText(data.Count == 0, "您还没有录入商品，不能结算。");
            foreach (IHashObject partData in data)
            {
                // __rowIndex is zero-based, while messages show one-based row numbers, so index 0
                // is reported as row 1.
                int rowNo = partData.GetValue<int>("__rowIndex", 0) + 1;
                if (!CustomString.Empty(partData.GetValue<string>("ptypeid", string.Empty)))
                {
                    // Quantity times unit rate must give a non-zero base quantity, for example qty
                    // 0.1 with a very small rate that works out to 0.
                    if (CalcRunner.CalcBaseQty(partData.GetValue<decimal>("qty", 0), partData.GetValue<decimal>("urate", 0)) == 0)
                    {
                        this.CheckErrorClearText(true, "第" + rowNo + "行录入错误，换算出来的基本单位数量为0！");
                    }
                    // Rows whose state converts to 1 or 3 skip the amount, promotion and
                    // storage-location checks below.
                    if (ClientBillUtils.BillStateToInt(partData) != 1 && ClientBillUtils.BillStateToInt(partData) != 3)
                    {
                        // The discounted total is compared against 1e-9 rather than exact zero,
                        // because it is read as a double.
                        if (Math.Abs(partData.GetValue<double>(ClientBillUtils.VchColConGetFeild("discounttotal", this.retailBillAction.Form.Grid), 0)) < 1e-9)
                        {
                            this.CheckErrorClearText(true, "第" + rowNo + "行商品录入错误。");
                        }
                        string isEqualStr = string.Empty;
                        //检查是否满足促销条件
                        if (!ClientBillUtils.CheckBillDetaiEqual(this.retailBillAction.Form.Grid, "qty", (int)this.retailBillAction.vchType, rowNo - 1, ref isEqualStr, 3, 1))
                        {
                            this.CheckErrorClearText(true, isEqualStr);
                        }
                        //check库位
                        if (CarpaClient.SysData.TraDevVersion == 4 && partData.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(partData.GetValue<string>("kwtypeid", string.Empty)))
                        {
                            this.CheckErrorClearText(true, string.Format("第{0}行商品{1}录入错误！", rowNo, CarpaClient.SysData.KwTypeName));
                        }
                    }
                }
            }
            // FGainFlag blocks a second settlement while one is under way; it is set before the
            // promotion pass and save run.
            if (this.retailBillAction.FGainFlag == 1)
            {
                return;
            }
            this.retailBillAction.FGainFlag = 1;
            this.retailBillAction.FdupGain = 0;
            this.retailBillAction.FTempgain = 0;
            this.retailBillAction.FInputcostPricestr = string.Empty;
            // Bill-level promotions are applied after the per-row checks, and SaveData(1) runs
            // last so it works on the promoted amounts.
            this.retailBillAction.CalcPromoFull();
            this.retailBillAction.Form.Grid.SaveGridConfig();
            this.SaveData(1);
        }

        /// <summary>
        /// 删除挂单(服务器端模式)
        /// </summary>
        /// <param name="vchCode">vchcoe</param>
        public void DeleteBill(int vchCode)
        {
            this.retailBillAction.Service.DelHangUpRetailBill(vchCode);
        }

        /// <summary>
        /// 处理商品成本调整品
        /// </summary>
        public void OpenPtypeInfo()
        {
            // Does nothing unless a row is selected and its costmode is 3.
            var row = this.retailBillAction.Form.Grid.SelectedRowData;
            if (row == null)
            {
                return;
            }
            if (row.GetValue<int>("costmode", 0) == 3)
            {
                //12零售开单，13零售退货

                //15m 单列批次 库位不为空，且库位ID为空  
                if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(row.GetValue<string>("ptypeid", string.Empty)) && CustomString.Empty(row.GetValue<string>("kwtypeid", string.Empty)))
                {
                    return;
                }
                //库存商品状态
                var goodsBathAction = new CarpaClient.Other.PtypeGoodsBacthAction();
                goodsBathAction.PageParams["ptypeid"] = row.GetValue<string>("ptypeid");
                goodsBathAction.PageParams["ktypeid"] = this.retailBillAction.ktypeid;
                goodsBathAction.PageParams["btypeid"] = string.Empty;//零售不支持有客户的单据
                goodsBathAction.PageParams["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
                // These page parameters set up the batch window for the selected goods, the bill's
                // warehouse and the row's location; btypeid is passed empty.
                goodsBathAction.PageParams["pubmode"] = "G";
                goodsBathAction.PageParams["kwmancode"] = row.GetValue<int>("kwmancode", 0);


                // On OK the chosen batch fills the row; the batch's goodsorder value is stored in
                // goodsno. The row is written back before any follow-up window opens.
                goodsBathAction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1) {
                    row["blockno"] = goodsBathAction.GoodsTemp.GetValue<string>("blockno");
                    row["prodate"] = goodsBathAction.GoodsTemp.GetValue<string>("prodate");
                    row["goodsno"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsorder");
                    row["goodsbatchid"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);
                    row["costprice"] = goodsBathAction.GoodsTemp.GetValue<string>("costprice");
                    row["usefulenddate"] = goodsBathAction.GoodsTemp.GetValue<string>("usefulenddate");
                    this.retailBillAction.Form.Grid.ModifySelectedRowData(row);

                    //14m必须处理 管理方式为商品论码
                    if (SysData.TraDevVersion == 2 && this.retailBillAction.vchType == VchType.零售 && row.GetValue<int>("pgmancode", 0) != 0)
                    {
                        this.PopUpMxmMangeInput(this.retailBillAction.Form.Grid.SelectedRowIndex, this.retailBillAction.Form.Grid, row);
                    }
                    else if (SysData.TraDevVersion == 2 && this.retailBillAction.vchType == VchType.零售退货 && row.GetValue<int>("pgmancode", 0) == 1)
                    {
                        this.PopUpMxmInput(this.retailBillAction.Form.Grid.SelectedRowIndex, this.retailBillAction.Form.Grid, row);
                    }
                    else if (SysData.TraDevVersion == 3 && row.GetValue<int>("snmancode", 0) != 0)//SN码
                    {
                        this.PopUpSnCodeWindow(this.retailBillAction.Form.Grid.SelectedRowIndex, this.retailBillAction.Form.Grid, row);
                    }
                };

                // The OK handler has to be attached before the modal window is run.
                goodsBathAction.ExecuteModal();
            }
        }

        /// <summary>
        /// 零售抹零
        /// </summary>
        public void RetailZreo()
        {
            // Manual wipe-off is allowed only when RetailMWipeZero is configured.
            this.CheckErrorClearText(!CarpaClient.SysData.RetailMWipeZero, "没有配置手动抹零。");
            var data = this.retailBillAction.Form.Grid.SaveData();
            bool mark = false;
            // The loop stops at the first row that has a goods id or an account id; with neither,
            // no prompt is shown.
            foreach (IHashObject temp in data)
            {
                if (!CustomString.Empty(temp.GetValue<string>("ptypeid", string.Empty)))
                {
                    mark = true;
                    break;
                }
                else if (!CustomString.Empty(temp.GetValue<string>("atypeid", string.Empty)))
                {
                    mark = true;
                    break;
                }
            }
            if (!mark)
            {
                return;
            }
            decimal maWipeTotal = CarpaClient.FormatData.StringToTotal(this.retailBillAction.Form.MaWipeMoney.Text, 0);
            decimal total = CarpaClient.FormatData.StringToTotal(this.retailBillAction.Form.HjTotal.Text, 0);
            decimal discount = CarpaClient.FormatData.StringToTotal(this.retailBillAction.Form.DiscoutTotal.Text, 0);
            // Wipe-off is limited by the amount after discount: HjTotal 105.60 less DiscoutTotal
            // 5.60 gives 100.00.
            decimal calTotal = total - discount;
            this.F_MaWipeTotal(calTotal, maWipeTotal, CarpaClient.SysData.RetailMWipTotal);
            this.retailBillAction.Form.InputCode.Text = string.Empty;
        }

        /// <summary>
        /// 抹零处理
        /// </summary>
        /// <param name="total">总计</param>
        /// <param name="maWipeTotal">抹零合计</param>
        /// <param name="maxTotal">最大抹零</param>
        public void F_MaWipeTotal(decimal total, decimal maWipeTotal, decimal maxTotal)
        {
            // The prompt starts from the current MaWipeMoney and hands the entered value to
            // CheckMaWipeTotal together with the limits given here.
            GraspMessageBox.Prompt("请输入", "请输入手动抹零金额", this.retailBillAction.MaWipeMoney, CarpaClient.DitDefInfo.DitTotal, false, (inputTotal) =>
            {
                // These two results clear the input box and stop, the same way CheckDefDiscount
                // treats them.
                if (inputTotal == -1000000000M ||
                    inputTotal == -100000M)
                {
                    this.retailBillAction.Form.InputCode.Text = string.Empty;
                    return;
                }
                this.CheckMaWipeTotal(inputTotal, total, maWipeTotal, maxTotal);
            });
        }

        /// <summary>
        /// 检查抹零处理
        /// </summary>
        /// <param name="inputTotal">抹零合计</param>
        /// <param name="total">总计</param>
        /// <param name="maWipeTotal">抹零合计</param>
        /// <param name="maxTotal">最大抹零</param>
        private void CheckMaWipeTotal(decimal? inputTotal, decimal total, decimal maWipeTotal, decimal maxTotal)
        {
            if (inputTotal == -1000000000M ||
                  inputTotal == -100000M)
            {
                this.retailBillAction.Form.InputCode.Text = string.Empty;
                return;
            }
            // Only the size of the amount is checked, so a negative entry passes or fails the same
            // way: with maxTotal 10, an entry of -12 gives 12, which is over the limit and prompts
            // again.
            if (Math.Abs(CarpaClient.FormatData.FormatTotal(inputTotal)) > maxTotal)
            {
                string s = "抹零金额超过最大抹零金额，请重新录入。";
                GraspMessageBox.Show(s, delegate
                {
                    GraspMessageBox.Prompt("请输入", "请输入手动抹零金额", 0, CarpaClient.DitDefInfo.DitTotal, false, (newInputTotal) =>
                    {
                        this.CheckMaWipeTotal(newInputTotal, total, maWipeTotal, maxTotal);
                    });
                });
                return;
            }
            // The second limit is the bill's due amount: with total 100, an entry of 120 is
            // refused even when maxTotal is larger. The message says receivable for retail sales
            // and payable otherwise.
            if (Math.Abs(CarpaClient.FormatData.FormatTotal(inputTotal)) > total)
            {
                string s = "抹零金额超过" + (this.retailBillAction.vchType == VchType.零售 ? "应收金额" : "应付金额") + "，请重新录入。";
                GraspMessageBox.Show(s, delegate
                {
                    // Re-prompts start from 0 and call this method again with the same limits, so
                    // both checks repeat until an accepted value or a sentinel arrives.
                    GraspMessageBox.Prompt("请输入", "请输入手动抹零金额", 0, CarpaClient.DitDefInfo.DitTotal, false, (newInputTotal) =>
                    {
                        this.CheckMaWipeTotal(newInputTotal, total, maWipeTotal, maxTotal);
                    });
                });
                return;
            }
            // An accepted amount is stored as entered, sign included, and CalcTotal then
            // recalculates the bill totals.
            this.retailBillAction.MaWipeMoney = (decimal)inputTotal;
            this.CalcTotal();
        }

        /// <summary>
        /// 获得一口价
        /// </summary>
        public void GetOneTrackPrice(Carpa.Collections.IHashObject data)
        {
            var calcTemp = new Carpa.Collections.HashObject();
            Carpa.Collections.IHashObject returnData = new Carpa.Collections.HashObject();

            string exStr = string.Empty;
            int promovchcode = 0;
            decimal price = 0;
            decimal discount = 0;
            // The extra parameter is the VIP number followed by a comma, plus the form's date for
            // retail sales only.
            if (this.retailBillAction.vchType == VchType.零售)
            {
                exStr = Convert.ToString(this.retailBillAction.FVipNo) + "," + this.retailBillAction.Form.lblDate.Text;
            }
            else
            {
                exStr = Convert.ToString(this.retailBillAction.FVipNo) + ",";
            }
            // Goods whose cached pdummy value is not "1" are priced through DoSaleBillGetPrice;
            // otherwise the row keeps its own price and promovchcode, and returnData stays empty.
            if (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")
            {
                calcTemp["ptypeid"] = data.GetValue<string>("ptypeid");
                calcTemp["btypeid"] = this.retailBillAction.btypeid;
                calcTemp["ktypeid"] = this.retailBillAction.ktypeid;
                calcTemp["unit"] = data.GetValue<int>("unit");
                calcTemp["expandparam"] = exStr;
                calcTemp["vchtype"] = (int)VchType.零售;
                calcTemp["urate"] = data.GetValue<decimal>("urate", 0);
                returnData = CalculateData.DoSaleBillGetPrice(calcTemp);
                price = returnData.GetValue<decimal>("traceprice", 0);
                discount = returnData.GetValue<decimal>("tracediscount", 0);
                if (this.retailBillAction.vchType == VchType.零售 && !CustomString.Empty(returnData.GetValue<string>("expandvalue", string.Empty)))
                {
                    // The third comma-separated field of expandvalue is read as the promotion
                    // voucher code, defaulting to 0, and only for retail sales.
                    promovchcode = CarpaClient.FormatData.ToInt32(returnData.GetValue<string>("expandvalue", string.Empty).ToString().Split(',')[2], 0);
                }
            }
            else
            {
                price = data.GetValue<decimal>("price", 0);
                promovchcode = data.GetValue<int>("promovchcode", 0);
            }
            if (data.GetValue<string>("pstutas", string.Empty) == "满额促销")
            {
                data["vchmemo"] = string.Empty;
            }
            // isalone is asked from the service for every row, including when the promotion code
            // is 0.
            data["isalone"] = this.retailBillAction.Service.GetIsAlone(promovchcode);
            // The discount is chosen in order: a promotion code gives 1, a first expandvalue field
            // of "8" gives 1, and a fourth field of "0" gives the default discount, or the VIP
            // discount when the default is 0, as a rate. Otherwise the pricing result's
            // tracediscount is kept.
            if (promovchcode != 0)
            {
                discount = 1;
                data["pstutas"] = "促销价";
            }
            else if (returnData.GetValue<string>("expandvalue", string.Empty).Split(',')[0] == "8")
            {
                discount = 1;
            }
            else if (!string.IsNullOrEmpty(returnData.GetValue<string>("expandvalue", string.Empty)) && returnData.GetValue<string>("expandvalue", string.Empty).Split(',')[3] == "0")
            {
                // As in ModDefDis, a percentage of 90 becomes 0.9 here.
                discount = this.retailBillAction.FDefDis != 0 ? CarpaClient.FormatData.FormatDiscountPer(Convert.ToDecimal(this.retailBillAction.FDefDis / 100)) : CarpaClient.FormatData.FormatDiscountPer(Convert.ToDecimal(this.retailBillAction.FVipDis / 100));
            }
            var temp = returnData.GetValue<string>("expandvalue", string.Empty);
            if (!string.IsNullOrEmpty(temp) && temp.Split(',')[3] == "1")
            {
                data["discount"] = discount;
            }
            else if (this.retailBillAction.FDefDis != 100 && this.retailBillAction.FDefDis != 0)
            {
                data["discount"] = discount;
            }
            // The price goes into whichever column VchColConGetFeild maps "price" to in this grid,
            // then RowComput recalculates the row from the chosen discount.
            data[ClientBillUtils.VchColConGetFeild("price", this.retailBillAction.Form.Grid)] = price;
            data["discount"] = discount;
            ClientBillUtils.RowComput(data, "discount");
            // pstutas is reset on every call, so a row that loses its promotion loses its label
            // too.
            data["pstutas"] = promovchcode != 0 ? "促销价" : ""; ;
            if (promovchcode != 0)
            {
                data["discount"] = 1;
            }
            data["promovchcode"] = promovchcode;
            data["vipcardid"] = this.retailBillAction.FVipNo;
            // Each priced row starts with zerocostprice 0 and with no order links (ordercode and
            // orderdlycode 0).
            data["zerocostprice"] = 0;//零售零成本价标志
            // The retail price column is taken from preprice4 only when the bill is not in largess
            // mode.
            if (!this.retailBillAction.LargessFlag)
            {
                data["retailprice"] = CarpaClient.FormatData.FormatPrice(data.GetValue<decimal>("preprice4", 0));
            }
            data["ordercode"] = 0;
            data["orderdlycode"] = 0;
            data["ptypeidtype"] = data.GetValue<int>("ptypeidtype", 0);//表示一口价
        }
    }
}
