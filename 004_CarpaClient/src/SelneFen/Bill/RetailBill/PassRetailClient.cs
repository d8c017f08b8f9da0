/*
 * Runs the final server checks on a retail bill, takes or refunds any WeChat or Alipay wallet
 * amount, posts the bill and then updates VIP data, sends notices and loads a fresh bill.
 * CheckSaveAfterBill starts CheckIndex, which queries each check mode in turn and either opens a
 * warning dialog whose Ok resumes at the next mode or, when the last mode passes, calls
 * RetailCretaDly. That routes two bill types through OtherPay and the rest to Save, which picks
 * SavePassRetail or SaveRetail. State flows through the shared RetailBillAction and the data hash,
 * whose wx and ali keys written by OtherPay are read by Refund after posting.
 */
using CarpaServer.Bill.RetailBill.Proxy;
using CarpaServer.Other.VipCard.Proxy;
using CarpaClient;
using CarpaClient.Base;
using CarpaClient.SMS;
using CarpaServer.Vch.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen;
using CarpaServer.Common.Proxy;
using CarpaServer.Base.Proxy;
using SelneFen.Base;
using SelneFen.Common;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaClient.WeiXinPublic;
using SelneFen.SMS;
using CarpaClient.Bill.RetailBill;
using Math = System.Math;

namespace SelneFen.Bill.RetailBill
{
    /// <summary>
    /// Holds no bill state of its own beyond service proxies; every flag, total and form field it
    /// reads or changes lives on the RetailBillAction given to the constructor.
    /// </summary>
    public class PassRetailClient
    {
        /// <summary>
        /// Source of totals, VIP fields, cash rows, the grid and the form, and the target of flags
        /// such as FGainFlag that the rejection paths reset to 0.
        /// </summary>
        RetailBillAction baseAction;
        /// <summary>
        /// Created in the constructor; used for the check-mode queries and for the guid lookup in
        /// OtherPay.
        /// </summary>
        RetailBillServiceProxy retailBillService;
        /// <summary>
        /// Used only by VipCardAutoUpdate, to ask whether the card should upgrade and to run the
        /// upgrade.
        /// </summary>
        VipUpdateQueryServiceProxy VipUpdateService = new VipUpdateQueryServiceProxy();
        /// <summary>
        /// Used only by VipCardAutoUpdate, to read the card's state before upgrading.
        /// </summary>
        VipUpdateQueryExtServiceProxy extProxy = new VipUpdateQueryExtServiceProxy();
        public PassRetailClient(RetailBillAction action)
        {
            this.baseAction = action;
            retailBillService = new RetailBillServiceProxy();
        }
        /// <summary>
        /// Entry point of the posting sequence. When RetailSaveOption is 1 the bill is posted
        /// directly, which needs opening-balance setup to be finished, so FGainFlag is reset and an
        /// error is raised if GetInitOver reports it is not.
        /// </summary>
        public void CheckSaveAfterBill(IHashObject data)
        {
            if (!new SystemUserConfigServiceProxy().GetInitOver() && SysData.RetailSaveOption == 1)
            {
                baseAction.FGainFlag = 0;
                UIUtils.CheckError(true, "在过账时发生下列错误，不能过账。\n错误类型：期初建账没有完成，请到期初建账..开账中进行“开账”处理，再过账！");
            }
            // Modes are queried in this array order, and CheckIndex resumes by array index, so
            // reordering changes which check a warning's Ok continues from.
            int[] checkMode = { 503, 504, 505, 506, 514, 515 };
            CheckIndex(checkMode, 0, data);
        }

        /// <summary>
        /// Queries the server for each mode from index onward and stops at the first negative
        /// erroNum or at the last mode. Example with the six modes: if mode 505 (index 2) returns a
        /// negative number, a dialog opens and its Ok, when the dialog leaves warnType nonzero,
        /// re-enters at index 3; if every mode returns zero or more, the loop stops at index 5 and
        /// RetailCretaDly runs.
        /// </summary>
        private void CheckIndex(int[] checkMode, int index, IHashObject data)
        {
            // returnValue, warnType and result keep the values of the last mode queried; the
            // dialog handlers below read them after the loop has ended.
            int returnValue = 0, warnType = 0;
            IHashObject result = null;
            for (; index < checkMode.Length; index++)
            {
                // Modes 503, 504, 505, 514 and 515 are sent to the dialog as warnType 1 and mode
                // 506 as warnType 0; Ok resumes the chain only when the dialog's own warnType is
                // nonzero when Ok fires.
                if (checkMode[index] == 503 || checkMode[index] == 504 || checkMode[index] == 505 || checkMode[index] == 514 || checkMode[index] == 515)
                {
                    warnType = 1;
                }
                if (checkMode[index] == 506)
                {
                    warnType = 0;
                }
                int vchCode;
                if (checkMode[index] == 514) //若是盘亏，vchcode=bakvchcode，若不是，bakvchcode已转为prev_vchcode,所以传retailvchcode
                {
                    vchCode = data.GetValue<int>("bakvchcode", 0);
                }
                else
                {
                    vchCode = data.GetValue<int>("retailvchcode", 0);
                }
                // Each query sends the mode, the bill type and the chosen code; a missing erroNum
                // reads as 0, which counts as a pass.
                result = retailBillService.CheckMutuRetailDly(checkMode[index], (int)baseAction.vchType, vchCode);
                returnValue = result.GetValue<int>("erroNum", 0);
                // Breaking at the last index even on success leaves index at Length - 1, which the
                // test below reads as all checks passed.
                if (returnValue < 0 || index >= checkMode.Length - 1)
                {
                    break;
                }
            }
            // Reached only when CheckIndex is entered with index already at or past the end, as
            // when Ok resumes after the last mode; the loop body then never runs and nothing is
            // saved.
            if (index >= checkMode.Length)
            {
                return;
            }
            // A non-negative result can only get here at the last index, since any earlier
            // non-negative result keeps the loop going.
            if (returnValue >= 0 && index >= checkMode.Length - 1)
            {
                RetailCretaDly(data);
            }
            else
            {

                // Warning dialog listing the rows from result's table; tableWhere passes the
                // cost-price string already built on the action.
                CheckSaveBillAction checkAction = new CheckSaveBillAction();
                checkAction.PageParams["warnType"] = warnType;
                checkAction.PageParams["checkmode"] = returnValue;
                checkAction.PageParams["tableWhere"] = baseAction.FInputcostPricestr;
                checkAction.PageParams["table"] = result.GetValue<IList>("table");
                checkAction.PageParams["isRetail"] = true;
                checkAction.ExecuteModal();
                // Ok on mode -514 applies the entered cost prices and restarts saving through
                // ModifyPtypeCostPrice instead of continuing the chain. The handlers capture
                // index, which no longer changes once the loop has ended.
                checkAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    if (returnValue == -514)
                    {
                        ModifyPtypeCostPrice(checkAction.gridDataList);
                        baseAction.retailHelper.ClearDlyRetailData(data);
                        return;
                    }
                    // Recursion continues at the next mode with the same mode array and data.
                    if (checkAction.warnType != 0)
                    {
                        CheckIndex(checkMode, index + 1, data);
                    }
                };
                // Cancel abandons the save: ZlClear is set, the input box is emptied and the
                // helper's ClearVarData, ClearDlyRetailData and ClearPromotypePtype resets run.
                checkAction.Form.Cancel += delegate(object sender1, CancelEventArgs e1)
                {
                    baseAction.ZlClear = true;
                    baseAction.Form.InputCode.Text = string.Empty;
                    baseAction.retailHelper.ClearVarData();
                    baseAction.retailHelper.ClearDlyRetailData(data);
                    baseAction.retailHelper.ClearPromotypePtype(true);
                };
            }
        }
        /// <summary>
        /// Applies cost prices entered in the -514 dialog, then re-saves. Entries with an empty
        /// ptypeid are skipped. Entries whose ptypeidtype is not 2 overwrite costprice on every
        /// grid row with the same ptypeid and unit; entries with ptypeidtype 2 leave the grid alone
        /// and are appended to FInputcostPricestr instead.
        /// </summary>
        public void ModifyPtypeCostPrice(IList costPriceList)
        {
            // SaveData is read once, so rows are matched against this snapshot and written back by
            // their __rowIndex.
            IList gridData = baseAction.Form.Grid.SaveData();
            foreach (IHashObject costPrice in costPriceList)
            {
                if (!CustomString.Empty(costPrice.GetValue<string>("ptypeid", string.Empty)))
                {
                    foreach (IHashObject row in gridData)
                    {
                        string ptypeID = row.GetValue<string>("ptypeid", string.Empty);
                        if (ptypeID == costPrice.GetValue<string>("ptypeid", string.Empty) && row.GetValue<int>("unit", 0) == costPrice.GetValue<int>("unit", 0) && costPrice.GetValue<int>("ptypeidtype") != 2)
                        {
                            row["costprice"] = costPrice.GetValue<decimal>("costprice", 0);
                            // A zero price sets zerocostprice to 1; a nonzero price leaves any
                            // earlier flag on the row unchanged.
                            if (costPrice.GetValue<decimal>("costprice", 0) == 0)
                            {
                                row["zerocostprice"] = 1;
                            }
                            baseAction.Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
                        }
                    }
                    if (costPrice.GetValue<int>("ptypeidtype") == 2)
                    {
                        // Each segment has the form ptypeid,unit,costprice,zeroflag,colrowno; so
                        // ptypeid A1, unit 1, cost price 0 and colrowno 3 append A1,1,0,1,3; to
                        // the existing string. CheckIndex later passes this string to the dialog
                        // as tableWhere.
                        baseAction.FInputcostPricestr = baseAction.FInputcostPricestr + costPrice.GetValue<string>("ptypeid", string.Empty) + "," + costPrice.GetValue<int>("unit", 0) + "," + costPrice.GetValue<decimal>("costprice", 0);
                        baseAction.FInputcostPricestr = costPrice.GetValue<decimal>("costprice", 0) == 0 ? baseAction.FInputcostPricestr + ",1" : baseAction.FInputcostPricestr + ",0";
                        baseAction.FInputcostPricestr = baseAction.FInputcostPricestr + "," + costPrice.GetValue<int>("colrowno", 0) + ";";
                    }
                }
            }

            // Both flags are set before SaveData(1) is called, so they are in place when the
            // helper starts the re-save.
            baseAction.FSaveDupData = 1;
            baseAction.FdupGain = 1;
            baseAction.retailHelper.SaveData(1);
        }

        /// <summary>
        /// Runs once every check mode has passed. RetailReturnBill and RetailSaleOrderBill may
        /// carry wallet amounts, so they go through OtherPay, which calls Save itself when done;
        /// all other types save at once.
        /// </summary>
        public void RetailCretaDly(IHashObject data)
        {
            if (baseAction.vchType == VchType.RetailReturnBill || baseAction.vchType == VchType.RetailSaleOrderBill)
            {
                OtherPay(data);
            }
            else
            {
                Save(data);
            }
        }

        /// <summary>
        /// RetailSaveOption 1 posts through SavePassRetail and any other value creates the bill
        /// through SaveRetail. OtherPay and the wallet dialog callbacks also call this, so it may
        /// run after a payment has already been taken.
        /// </summary>
        private void Save(IHashObject data)
        {
            if (SysData.RetailSaveOption == 1)
            {
                SavePassRetail(data);
            }
            else
            {
                SaveRetail(data);
            }
        }

        /// <summary>
        /// Creates the bill from retailvchcode, then in the callback opens the money box and runs
        /// the helper's VIP check with argument 2; only a true result goes on to
        /// UpdateDraftAndVipSale, while false clears the bill and promotion data and stops.
        /// </summary>
        private void SaveRetail(IHashObject data)
        {
            baseAction.Service.CreateRetailDly(data.GetValue<int>("retailvchcode", 0), 0, delegate(IHashObject rdata)
            {
                baseAction.retailHelper.OpenBoxMoneyNoWarn();
                if (!baseAction.retailHelper.CheckAndUpdateVipSave(2))
                {
                    baseAction.retailHelper.ClearDlyRetailData(data);
                    baseAction.retailHelper.ClearPromotypePtype(true);
                    return;
                }
                UpdateDraftAndVipSale(data);
            });
        }

        /// <summary>
        /// Totals the wallet rows in CashList, validates them, then either takes a payment for
        /// RetailReturnBill (type PAY) through a modal wallet dialog, or prepares a refund for
        /// RetailSaleOrderBill (type BACK) whose actual call is left to Refund after posting. Every
        /// rejection resets FGainFlag to 0 and clears the bill data through ClearDlyRetailData.
        /// </summary>
        private void OtherPay(IHashObject data)
        {
            // vchcode is read as a string and reused for the guid lookup, the payment request and
            // the refund keys.
            string vchCode = data.GetValue<string>("vchcode", string.Empty);
            // The guid is needed by either wallet; an empty one is rejected with an error.
            string guid = retailBillService.GetGuid(((int)baseAction.vchType).ToString(), vchCode);
            if (string.IsNullOrEmpty(guid))
            {
                baseAction.FGainFlag = 0;
                baseAction.retailHelper.ClearDlyRetailData(data);
                UIUtils.CheckError(true, "未成功获取主表信息，无法使用第三方支付，请稍后重试！");
            }
            IList paymodedatabllist = baseAction.CashList;
            double aliPayTotal = 0, wxPayTotal = 0, payTotal = 0;
            int wxNum = 0;
            string WxMchID = string.Empty;
            // A row counts as WeChat when it has a merchant id, and the last such id seen is kept
            // in WxMchID; a row counts as Alipay when atypeid equals the fixed id below. Example:
            // two rows with wxmchid and totals 30 and 20 give wxPayTotal 50 and wxNum 2, which the
            // next check rejects.
            foreach (IHashObject paymodedatab in paymodedatabllist) // WxMchID=微信钱包商户号
            {
                if (!string.IsNullOrEmpty(paymodedatab.GetValue<string>("wxmchid", string.Empty)))
                {
                    wxPayTotal += FormatData.GetHashObject<double>(paymodedatab, "total", 0);
                    WxMchID = paymodedatab.GetValue<string>("wxmchid", string.Empty);
                    wxNum++;
                }
                if (paymodedatab.GetValue<string>("atypeid", string.Empty) == "000010000400003")
                {
                    aliPayTotal += FormatData.GetHashObject<double>(paymodedatab, "total", 0);
                }
            }
            if (wxNum > 1)
            {
                baseAction.FGainFlag = 0;
                baseAction.retailHelper.ClearDlyRetailData(data);
                UIUtils.CheckAlert(true, "不能同时使用多个微信账户收款！");
                return;
            }
            if (wxPayTotal > 0 && aliPayTotal > 0)
            {
                baseAction.FGainFlag = 0;
                baseAction.retailHelper.ClearDlyRetailData(data);
                UIUtils.CheckError(true, "不能同时使用支付宝钱包与微信钱包付款！");
            }
            // flag picks the wallet for the rest of the method: true means WeChat, false means
            // Alipay or no wallet. payTotal is rounded to two places, so 19.999 becomes 20.00
            // before the limits are checked.
            bool flag = wxPayTotal > 0;
            payTotal = flag ? wxPayTotal : aliPayTotal; //传支付宝与微信总额
            payTotal = Math.Round(payTotal, 2);
            if (payTotal > 100000000)
            {
                baseAction.FGainFlag = 0;
                baseAction.retailHelper.ClearDlyRetailData(data);
                UIUtils.CheckError(true, "单笔支付最大限额为100000000元！");
            }
            // Only a positive amount is checked against the minimum; a zero total means no wallet
            // is used and reaches a plain Save in the branches below.
            if (payTotal < 0.01 && payTotal > 0)
            {
                baseAction.FGainFlag = 0;
                baseAction.retailHelper.ClearDlyRetailData(data);
                UIUtils.CheckError(true, "单笔支付最小限额为0.01元！");
            }
            // For RetailReturnBill the wallet amount is collected before the bill is posted.
            if (baseAction.vchType == VchType.RetailReturnBill)
            {
                string body = "零售单付款";
                if (payTotal > 0)
                {
                    IHashObject chargeinfo = new HashObject();//请求支付先决条件数据Map生成
                    chargeinfo["total"] = payTotal;//资金
                    chargeinfo["vchcode"] = vchCode;//单据号
                    chargeinfo["body"] = body;//发起支付的业务类型
                    chargeinfo["vchtype"] = (int)baseAction.vchType;
                    chargeinfo["type"] = "PAY";
                    chargeinfo["guid"] = guid;
                    chargeinfo["wxmchid"] = WxMchID;
                    // A non-empty WxOutTradeNo skips the dialog and saves directly; in this file
                    // the field is set only after a successful WeChat payment and emptied by
                    // OtherPayCancle.
                    if (flag && string.IsNullOrEmpty(baseAction.Form.WxOutTradeNo.Value.ToString()))
                    {
                        if (string.IsNullOrEmpty(WxMchID))
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckAlert(true, "微信钱包科目绑定商户号为空，无法支付！");
                            return;
                        }
                        // Saving continues only from the Closed handler: on success the trade
                        // number and merchant id are stored on the form, where OtherPayCancle
                        // finds them if posting fails, then Save runs; on failure only FGainFlag
                        // is reset.
                        WxMicroPayAction WxMicroPrice = new WxMicroPayAction();
                        WxMicroPrice.PageParams = chargeinfo;
                        WxMicroPrice.ExecuteModal();
                        WxMicroPrice.Form.Closed += delegate(object send1, EventArgs e1)
                        {
                            if (WxMicroPrice.Success)
                            {
                                baseAction.Form.WxOutTradeNo.Value = WxMicroPrice.out_trade_no;
                                baseAction.Form.WxMchID.Value = WxMchID;
                                Save(data);
                            }
                            else
                            {
                                baseAction.FGainFlag = 0;
                            }
                        };
                        // Return here so Save does not run before the payment dialog has closed.
                        return;
                    }
                    else if (!flag && string.IsNullOrEmpty(baseAction.Form.AliOutTradeNo.Value.ToString()))
                    {
                        // Alipay takes an item list, built from each detail row of billdata.
                        IList detailslist = ((IHashObject)data["billdata"])["details"] as IList;
                        List<AlipayGood> goodList = new List<AlipayGood>();
                        foreach (IHashObject details in detailslist)
                        {
                            AlipayGood aliGood = new AlipayGood();
                            string goods_id = details.GetValue<string>("ptypeid");
                            string goods_code = string.Empty;
                            string goods_name = string.Empty;
                            // Rows without ptypeid use the placeholder code and name; others take
                            // pusercode and pfullname from the base-info cache.
                            if (string.IsNullOrEmpty(goods_id))
                            {
                                goods_code = "缺省编号";
                                goods_name = "缺省名称";
                            }
                            else
                            {
                                goods_code = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", goods_id, "pusercode").ToString();
                                goods_name = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", goods_id, "pfullname").ToString();
                            }
                            aliGood.goods_id = goods_code;
                            aliGood.goods_name = goods_name;
                            // Price and quantity are rounded to two places and capped, so a price
                            // of 12345678.9 is sent as 9999999 and a quantity of 100000000.5 as
                            // 99999999.
                            double price = FormatData.GetHashObject<double>(details, "price", 0);
                            price = Math.Round(price, 2);
                            if (price > 9999999)
                            {
                                price = 9999999;
                            }
                            aliGood.price = price;
                            double quantity = FormatData.GetHashObject<double>(details, "qty", 0);
                            quantity = Math.Round(quantity, 2);
                            if (quantity > 99999999)
                            {
                                quantity = 99999999;
                            }
                            aliGood.quantity = quantity;
                            goodList.Add(aliGood);
                        }
                        chargeinfo["goods"] = goodList;
                        AlipayMicroPayAction AliMicroPrice = new AlipayMicroPayAction();
                        AliMicroPrice.PageParams = chargeinfo;
                        AliMicroPrice.ExecuteModal();
                        AliMicroPrice.Form.Closed += delegate(object send1, EventArgs e1)
                        {
                            if (AliMicroPrice.Success)
                            {
                                baseAction.Form.AliOutTradeNo.Value = AliMicroPrice.out_trade_no;
                                Save(data);
                            }
                            else
                            {
                                baseAction.FGainFlag = 0;
                            }
                        };
                        return;
                    }
                    else
                    {
                        // Reached when the chosen wallet already has an out-trade number on the
                        // form: no dialog, straight to Save.
                        Save(data);
                    }
                }
                else
                {
                    Save(data);
                }
            }
            else if (baseAction.vchType == VchType.RetailSaleOrderBill)
            {  //退款                
                // For RetailSaleOrderBill the amount is checked against the original wallet order
                // here, but the refund itself is sent by Refund only after the bill has posted.
                string oldvchcode = String.Empty;
                string body = "零售单退款";
                if (payTotal > 0)
                {
                    IList detailslist = ((IHashObject)data["billdata"])["details"] as IList;
                    List<string> oldVchCode = new List<string>();
                    // Every non-empty oldvchcode must match all the ones collected before it,
                    // tying the refund to one original bill. Example: details 101, 101 and an
                    // empty one give [101, 101] and pass; 101 then 102 raises the one-bill error.
                    // At least one row must carry an oldvchcode.
                    foreach (IHashObject details in detailslist)
                    {
                        oldvchcode = details.GetValue<string>("oldvchcode", string.Empty);
                        if (!string.IsNullOrEmpty(oldvchcode))
                        {
                            foreach (string vchcode in oldVchCode)
                            {
                                if (oldvchcode != vchcode)
                                {
                                    baseAction.FGainFlag = 0;
                                    baseAction.retailHelper.ClearDlyRetailData(data);
                                    UIUtils.CheckError(true, flag ? "使用微信支付退款，每次只能调用一张单据！" : "使用支付宝退款，每次只能调用一张单据！");
                                }
                            }
                            oldVchCode.Add(oldvchcode);
                        }
                    }
                    if (oldVchCode.Count == 0)
                    {
                        baseAction.FGainFlag = 0;
                        baseAction.retailHelper.ClearDlyRetailData(data);
                        UIUtils.CheckError(true, flag ? "使用微信支付退款时，必须通过调单的方式！" : "使用支付宝退款时，必须通过调单的方式！");
                    }
                    if (flag)
                    {
                        //判断orderId是否已经过账
                        WxMicroPayServiceProxy WxMicroPayService = new WxMicroPayServiceProxy();
                        // Only the first collected old bill code is checked; the response's
                        // tradeid, wxtradeid and wxmchid identify the original WeChat order.
                        IHashObject returnData = WxMicroPayService.CheckWxpay(oldVchCode[0], (int)baseAction.vchType);
                        if (!returnData.GetValue<bool>("result", false))
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckError(true, returnData.GetValue<string>("msg", string.Empty));
                        }
                        string tradeId = returnData.GetValue<string>("tradeid", string.Empty);
                        string wxTradeId = returnData.GetValue<string>("wxtradeid", string.Empty);
                        string wxMchId = returnData.GetValue<string>("wxmchid", string.Empty);
                        // The refund must go to the merchant that took the payment; WxMchID is the
                        // merchant on this bill's WeChat cash row.
                        if (WxMchID != wxMchId)
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckError(true, "退款微信账户与付款微信账户不一致，无法完成退款！");
                            return;
                        }
                        //获取微信系统支付的总额                        
                        IHashObject returnMessage = WxMicroPayService.GetWxTotalFee(tradeId, wxTradeId, WxMchID);
                        if (!returnMessage.GetValue<bool>("result", false))
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckError(true, returnMessage.GetValue<string>("msg", string.Empty));
                        }
                        double allTotal = FormatData.GetHashObject<double>(returnMessage, "alltotal", 0);
                        // Three limits apply in turn: the refund may not exceed the original
                        // order, the order must not be fully refunded already, and the refund may
                        // not exceed what is left. Example: allTotal 100 and usedRefundFee 30
                        // leave 70, so payTotal 80 is rejected and 70 passes.
                        if (payTotal > allTotal)
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckAlert(true, "退款金额不能大于总订单金额！");
                            return;
                        }
                        //查询该订单的历史退款
                        IHashObject returnMessages = WxMicroPayService.GetRefundData(tradeId, wxTradeId, WxMchID);
                        if (!returnMessages.GetValue<bool>("result", false))
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckError(true, returnMessages.GetValue<string>("msg", string.Empty));
                        }
                        double usedRefundFee = FormatData.GetHashObject<double>(returnMessages, "refund_fee", 0);
                        if (usedRefundFee >= allTotal)
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckAlert(true, "该订单已经微信退款完成，无法再退款！");
                            return;
                        }
                        if (payTotal > Math.Round(allTotal - usedRefundFee, 2))
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckAlert(true, "退款金额不能大于总订单金额！");
                            return;
                        }
                        //保存微信退款所需的数据
                        data["wxrefund"] = 1;
                        // Together with wxrefund these wx keys travel with data through Save and
                        // are read back by Refund; wxrefundtotal is the remaining refundable
                        // amount, 70 in the example above.
                        data["wxrefundtotal"] = allTotal - usedRefundFee;//微信能够退款的最大金额
                        data["wxtotal"] = payTotal;
                        data["wxoldvchcode"] = oldVchCode[0];
                        data["wxvchcode"] = vchCode;
                        data["wxbody"] = body;
                        data["wxvchtype"] = (int)baseAction.vchType;
                        data["wxtype"] = "BACK";
                        data["wxtradeid"] = tradeId;
                        data["wxwxtradeid"] = wxTradeId;
                        data["wxalltotal"] = allTotal;
                        data["wxguid"] = guid;
                        data["wxmchid"] = WxMchID;
                        Save(data);
                    }
                    else
                    {
                        // The Alipay refund makes no merchant comparison and no refund-history
                        // query; only payTotal against the order total is checked.
                        AlipayMicroPayServiceProxy AlipayMicroPayService = new AlipayMicroPayServiceProxy();
                        IHashObject returnData = AlipayMicroPayService.CheckAlipay(oldVchCode[0], (int)baseAction.vchType);
                        if (!returnData.GetValue<bool>("result", false))
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckError(true, returnData.GetValue<string>("msg", string.Empty));
                        }
                        string tradeId = returnData.GetValue<string>("tradeid", string.Empty);
                        string aliTradeId = returnData.GetValue<string>("alitradeid", string.Empty);
                        //获取支付宝系统支付的总额
                        IHashObject returnMessage = AlipayMicroPayService.GetAliTotalFee(tradeId, aliTradeId);
                        if (!returnMessage.GetValue<bool>("result", false))
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckError(true, returnMessage.GetValue<string>("msg", string.Empty));
                        }
                        double allTotal = FormatData.GetHashObject<double>(returnMessage, "alltotal", 0);
                        if (payTotal > allTotal)
                        {
                            baseAction.FGainFlag = 0;
                            baseAction.retailHelper.ClearDlyRetailData(data);
                            UIUtils.CheckAlert(true, "退款金额不能大于总订单金额！");
                            return;
                        }
                        // alirefund 1 is the marker Refund looks for; alialltotal keeps the raw
                        // alltotal value from the response rather than the parsed double, and
                        // Refund passes it on unchanged.
                        data["alirefund"] = 1;
                        data["alitotal"] = payTotal;
                        data["alioldvchcode"] = oldVchCode[0];
                        data["alivchcode"] = vchCode;
                        data["alibody"] = body;
                        data["alivchtype"] = (int)baseAction.vchType;
                        data["alitype"] = "BACK";
                        data["alitradeid"] = tradeId;
                        data["alialitradeid"] = aliTradeId;
                        data["alialltotal"] = returnMessage["alltotal"];
                        data["aliguid"] = guid;
                        Save(data);
                    }
                }
                else
                {
                    Save(data);
                }
            }
            else
            {
                Save(data);
            }
        }
        /// <summary>
        /// Reverses a wallet payment taken before posting when posting fails; it acts only for
        /// RetailReturnBill and only when an out-trade number is on the form. The WeChat cancel
        /// also needs the stored merchant id, the Alipay cancel needs system option alipay set to
        /// 1. The user is told whether the cancel worked, with the trade number on failure, and the
        /// fields are emptied so a retry asks for payment again.
        /// </summary>
        private void OtherPayCancle()
        {
            if (baseAction.vchType == VchType.RetailReturnBill && !string.IsNullOrEmpty(baseAction.Form.WxOutTradeNo.Value.ToString()) && !string.IsNullOrEmpty(baseAction.Form.WxMchID.Value.ToString()))
            {
                PassVchBillServiceProxy PassVchBillService = new PassVchBillServiceProxy();
                bool r = PassVchBillService.CancleWxPay(baseAction.Form.WxOutTradeNo.Value.ToString(), 12, baseAction.Form.WxMchID.Value.ToString());
                UIUtils.CheckAlert(true, (r ? "该笔微信支付订单未正常过账，微信付款信息已撤销！" : "该笔微信支付订单未正常过账，微信付款信息自动撤销失败，请手动至微信后台取消！商户订单号：" + baseAction.Form.WxOutTradeNo.Value.ToString()));
                baseAction.Form.WxOutTradeNo.Value = string.Empty;
                baseAction.Form.WxMchID.Value = string.Empty;
            }
            if (SysData.GetSysData("alipay").ToString() == "1" && baseAction.vchType == VchType.RetailReturnBill && !string.IsNullOrEmpty(baseAction.Form.AliOutTradeNo.Value.ToString()))
            {
                PassVchBillServiceProxy PassVchBillService = new PassVchBillServiceProxy();
                bool r = PassVchBillService.CancleAliPay(baseAction.Form.AliOutTradeNo.Value.ToString(), 12);
                UIUtils.CheckAlert(true, (r ? "该笔支付宝支付订单未正常过账，支付宝付款信息已撤销！" : "该笔支付宝支付订单未正常过账，支付宝付款信息自动撤销失败，请手动至支付宝后台取消！商户订单号：" + baseAction.Form.AliOutTradeNo.Value.ToString()));
                baseAction.Form.AliOutTradeNo.Value = string.Empty;
            }
        }

        /// <summary>
        /// Posts the bill through PassVchBillServiceProxy. A failure with a message, an empty post,
        /// an error number or a failed gathering save each cancel any wallet payment before
        /// reporting, except the -5 cost-price path, which opens AgainInputCostPrice instead.
        /// </summary>
        private void SavePassRetail(IHashObject data)
        {
          
            PassVchBillServiceProxy passService = new PassVchBillServiceProxy();
            // vchcode is replaced by bakvchcode before posting, so PassVch and ShowSnError both
            // see that code.
            data["vchcode"] = data["bakvchcode"];
            // Only an exception with a non-empty message triggers cleanup; an empty message leaves
            // the bill state as it was.
            passService.FailedCallback = delegate(Exception e)
            {
                if (!CustomString.Empty(e.Message))
                {
                    OtherPayCancle();
                    baseAction.retailHelper.ClearVarData();
                    baseAction.retailHelper.ClearDlyRetailData(data);
                    baseAction.retailHelper.ClearPromotypePtype(true);
                    UIUtils.CheckError(true, e.Message);
                }
            };
            passService.PassVch(data, delegate(IHashObject resultData)
            {
                int n = resultData.GetValue<int>("erroNum", 0);
                // erroNum 0 together with dlyCount 0 is treated as a failed post.
                if (n == 0 && resultData.GetValue<int>("dlyCount", 0) == 0)
                {
                    OtherPayCancle();
                    baseAction.retailHelper.ClearVarData();
                    baseAction.retailHelper.ClearDlyRetailData(data);
                    baseAction.retailHelper.ClearPromotypePtype(true);
                    UIUtils.CheckError(true, "数据过账失败，请稍后重试！");
                }
                if (n != 0)
                {
                    baseAction.retailHelper.ClearDlyRetailData(data);
                    // -5 asks for a cost price again; -302, -303 and -304 open the ShowSnError
                    // dialog; any other number goes to BusinessComm.ShowBillErrorMessage.
                    if (n == -5)
                    {
                        AgainInputCostPrice(resultData);
                        return;
                    }
                    else if (n == -302 || n == -303 || n == -304)
                    {
                        OtherPayCancle();
                        ShowSnError(data,resultData);
                        return;
                    }
                    else
                    {
                        baseAction.Form.InputCode.Text = String.Empty;
                        // If ShowBillErrorMessage throws, the message goes through
                        // CheckErrorClearText and the method returns, with -139 also clearing
                        // promotion data; if it returns normally, execution continues to the
                        // gathering save below.
                        try
                        {
                            OtherPayCancle();
                            BusinessComm.ShowBillErrorMessage(n, resultData);
                        }
                        catch (Exception ex)
                        {
                            if (n == -139)
                            {
                                baseAction.retailHelper.ClearPromotypePtype(true);
                            }
                            baseAction.retailHelper.ClearVarData();
                            baseAction.retailHelper.CheckErrorClearText(true, ex.Message);
                            return;
                        }
                    }
                }
                // Gathering record for the posted bill: vchcode and gvchcode both take bakvchcode,
                // and total keeps FRealTotal's sign for RetailReturnBill and flips it otherwise,
                // so FRealTotal 50 is sent as 50 or -50.
                IHashObject para = new HashObject();
                para["btypeid"] = baseAction.btypeid;
                para["vchcode"] = data.GetValue<int>("bakvchcode", 0);
                para["gvchcode"] = data.GetValue<int>("bakvchcode", 0);
                para["total"] = baseAction.vchType == VchType.RetailReturnBill ? baseAction.FRealTotal : baseAction.FRealTotal * (-1);
                para["ntype"] = 1;//过账类型 1 收款 2 退款
                para["isfee"] = 0;
                para["retailvchcode"] = data.GetValue<int>("retailvchcode", 0);
                //新增保存过账会员单主表信息(收款、支付)
                passService.SaveToGatheringDlyA_UpdateDly(para, delegate(int rOK)
                {
                    // A negative rOK clears the bill and promotion data and cancels any wallet
                    // payment before the error is reported.
                    if (rOK < 0)
                    {
                        baseAction.retailHelper.ClearDlyRetailData(data);
                        baseAction.retailHelper.ClearPromotypePtype(true);
                        OtherPayCancle();
                        UIUtils.CheckError(true, "数据保存失败，请稍后重试！");
                    }
                    // On success the money box opens and UpdateVip finishes the posted bill.
                    baseAction.retailHelper.OpenBoxMoneyNoWarn();
                    UpdateVip(data);
                });
            });
        }
        /// <summary>
        /// Opens ShowErrorAction with the bill code and error number; on the SavePassRetail path
        /// the vchcode key already holds bakvchcode.
        /// </summary>
        private void ShowSnError(IHashObject data,IHashObject errData)
        {
            ShowErrorAction showAction = new ShowErrorAction();
            showAction.PageParams["tmpId"] = data.GetValue<string>("vchcode", string.Empty);
            showAction.PageParams["erroNum"] = errData.GetValue<int>("erroNum", 0);
            showAction.ExecuteModal();
        }

        /// <summary>
        /// Last step of the SaveRetail path: sends VIP sale figures and the grid to
        /// UpdateRetailDlyDraftAndVipSale, then in the callback runs Refund, the card upgrade, the
        /// notices and optional POS printing, and loads a new empty RetailReturnBill.
        /// </summary>
        private void UpdateDraftAndVipSale(IHashObject data)
        {
            IHashObject obj = new HashObject();
            // savetotal adds the cut amount back to the real total, so FRealTotal 95 and FCutTotal
            // 5 give 100.
            obj["savetotal"] = baseAction.FRealTotal + baseAction.FCutTotal;
            obj["vipdis"] = baseAction.FVipDis;
            obj["discounttotal"] = baseAction.Form.DiscoutTotal.Text;
            obj["vipno"] = baseAction.FVipNo;
            obj["vchcode"] = data.GetValue<int>("retailvchcode", 0);
            obj["vchtype"] = (int)baseAction.vchType;
            // Numbering types: 5 when the bill was opened normally and auto numbering is on, 4
            // when RetailSaveOption is 1 and auto numbering is on; both can apply, giving [5, 4],
            // and with auto numbering off the list is empty.
            IList billNumberType = new List<int>();
            if (baseAction.billOpenState == BillOpenState.Normal && SysCon.BillAutoNumber)
            {
                billNumberType.Add(5);
            }
            if (SysData.RetailSaveOption == 1 && SysCon.BillAutoNumber)
            {
                billNumberType.Add(4);
            }
            obj["billnumbertype"] = billNumberType;
            obj["macaddress"] = AppUtilsClient.MacAddress;
            // Keyed by data's vchcode, which on this path has not been replaced by bakvchcode.
            baseAction.Service.UpdateRetailDlyDraftAndVipSale(data.GetValue<int>("vchcode", 0),
              obj, baseAction.Form.Grid.SaveData(),
              delegate(bool bl)
              {
                  // Refund runs first in the callback, so a prepared wallet refund starts only
                  // after the bill has been saved.
                  Refund(data);
                  VipCardAutoUpdate();
                  SendRetailSMS(data, baseAction);
                  if (SysData.JSPrint)
                  {
                      // The print label depends on the bill type: 零售单POS for RetailReturnBill,
                      // 零售退货单POS for any other type.
                      string vchType2 = baseAction.vchType == VchType.RetailReturnBill ? "零售单POS" : "零售退货单POS";
                      baseAction.PosPrintConfig(vchType2, false);
                  }
                  // The page is set to vchtype 12 and refreshed before LoadBillData opens a fresh
                  // RetailReturnBill with code 0.
                  baseAction.Form.PageParams["vchtype"] = 12;
                  baseAction.Form.Refresh();
                  baseAction.LoadBillData(VchType.RetailReturnBill, 0);
              });
        }

        /// <summary>
        /// Counterpart of UpdateDraftAndVipSale for the SavePassRetail path: builds the same
        /// payload but calls UpdateVipSale with the bill type instead of a bill code, and its
        /// callback sends notices before the card upgrade and refreshes the page before printing.
        /// </summary>
        private void UpdateVip(IHashObject data)
        {
            IHashObject obj = new HashObject();
            obj["savetotal"] = baseAction.FRealTotal + baseAction.FCutTotal;
            obj["vipdis"] = baseAction.FVipDis;
            obj["discounttotal"] = baseAction.Form.DiscoutTotal.Text;
            obj["vipno"] = baseAction.FVipNo;
            obj["vchcode"] = data.GetValue<int>("retailvchcode", 0);
            obj["vchtype"] = (int)baseAction.vchType;
            IList billNumberType = new List<int>();
            if (baseAction.billOpenState == BillOpenState.Normal && SysCon.BillAutoNumber)
            {
                billNumberType.Add(5);
            }
            if (SysData.RetailSaveOption == 1 && SysCon.BillAutoNumber)
            {
                billNumberType.Add(4);
            }
            obj["billnumbertype"] = billNumberType;
            obj["macaddress"] = AppUtilsClient.MacAddress;
            baseAction.Service.UpdateVipSale(obj, baseAction.Form.Grid.SaveData(), (int)baseAction.vchType, delegate
            {
                Refund(data);
                SendRetailSMS(data, baseAction);
                VipCardAutoUpdate();
                baseAction.Form.PageParams["vchtype"] = 12;
                baseAction.Form.Refresh();
                if (SysData.JSPrint)
                {
                    string vchType2 = baseAction.vchType == VchType.RetailReturnBill ? "零售单POS" : "零售退货单POS";
                    baseAction.PosPrintConfig(vchType2, false);
                }
                baseAction.LoadBillData(VchType.RetailReturnBill, 0);
            });
        }

       //过账后退款
        private void Refund(IHashObject data)
        {
            // Acts only on the wxrefund or alirefund marker set to 1 by OtherPay, so payment bills
            // and bills without a wallet amount pass through untouched. The stored keys are copied
            // back to the names the dialog takes, for example wxwxtradeid becomes wxtradeid.
            if (FormatData.GetHashObject<int>(data, "wxrefund", 0) == 1)
            {
                IHashObject returnData = new HashObject();
                // refundtotal carries the remaining refundable amount computed in OtherPay; the
                // Alipay request has no such key.
                returnData["refundtotal"] = data["wxrefundtotal"];
                returnData["total"] = data["wxtotal"];
                returnData["oldvchcode"] = data["wxoldvchcode"];
                returnData["vchcode"] = data["wxvchcode"];
                returnData["body"] = data["wxbody"];
                returnData["vchtype"] = data["wxvchtype"];
                returnData["type"] = data["wxtype"];
                returnData["tradeid"] = data["wxtradeid"];
                returnData["wxtradeid"] = data["wxwxtradeid"];
                returnData["alltotal"] = data["wxalltotal"];
                returnData["guid"] = data["wxguid"];
                returnData["wxmchid"] = data["wxmchid"];
                WxMicroPayAction WxMicroRefund = new WxMicroPayAction();
                WxMicroRefund.PageParams = returnData;
                WxMicroRefund.ExecuteModal();
                WxMicroRefund.Form.Closed += delegate(object send1, EventArgs e1)
                {
                    // A failed refund is not rolled back: the bill stays posted and the user is
                    // told to refund by hand.
                    if (!WxMicroRefund.Success)
                    {
                        UIUtils.CheckAlert(true, "退款单据已过账，微信退款失败，请至微信后台检查并手动退款！");
                    }
                };
            }
            if (FormatData.GetHashObject<int>(data, "alirefund", 0) == 1)
            {
                IHashObject returnData = new HashObject();
                returnData["total"] = data["alitotal"];
                returnData["oldvchcode"] = data["alioldvchcode"];
                returnData["vchcode"] = data["alivchcode"];
                returnData["body"] = data["alibody"];
                returnData["vchtype"] = data["alivchtype"];
                returnData["type"] = data["alitype"];
                returnData["tradeid"] = data["alitradeid"];
                returnData["alitradeid"] = data["alialitradeid"];
                returnData["alltotal"] = data["alialltotal"];
                returnData["guid"] = data["aliguid"];
                AlipayMicroPayAction AliMicroRefund = new AlipayMicroPayAction();
                AliMicroRefund.PageParams = returnData;
                AliMicroRefund.ExecuteModal();
                AliMicroRefund.Form.Closed += delegate(object send1, EventArgs e1)
                {
                    if (!AliMicroRefund.Success)
                    {
                        UIUtils.CheckAlert(true, "退款单据已过账，支付宝退款失败，请至支付宝后台检查并手动退款！");
                    }
                };
            }
        }

        /// <summary>
        /// Sends the post-sale notices through DDCommon, WxPublicMessageCommon and SMSCommon. The
        /// baseAction parameter hides the field of the same name; the callers here pass the field
        /// itself. integral and lssave start at 0 and are read from the card only when FVipCard is
        /// set.
        /// </summary>
        private void SendRetailSMS(IHashObject data, RetailBillAction baseAction)
        {
            bool bl = false;
            string integral = "0";
            string lssave = "0";
            if (!string.IsNullOrEmpty(baseAction.FVipCard))
            {
                IHashObject retailData = baseAction.Service.GetCardType(baseAction.FVipCard);
                integral = retailData.GetValue<string>("integral", "0"); //消费前积分
                lssave = retailData.GetValue<string>("lssave", "0");  //消费前余额
            }
            //多会员
            IList VipMultDataSource = baseAction.VipMultDataSource;
            // With multi-member data each entry gets its own three notices. The entry matching
            // FVipCard sends the card's integral and a flag of 1 when its total is non-empty and
            // nonzero, else 0, and sets bl; other entries send integral 0 with flag 1 and reset
            // lssave to 0.
            if (VipMultDataSource != null && VipMultDataSource.Count > 0)
            {
                foreach (IHashObject vipMultData in VipMultDataSource)
                {
                    if (baseAction.FVipCard == vipMultData.GetValue<string>("vipcardno"))
                    {
                        IHashObject retailData = baseAction.Service.GetCardType(baseAction.FVipCard);
                        if (vipMultData.GetValue<string>("total") != String.Empty && vipMultData.GetValue<decimal>("total") != 0)
                        {
                            DDCommon.AutoSendMessage(2, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, vipMultData.GetValue<string>("vipcardno"), baseAction.FRealTotal.ToString(), integral, "1",
                                 vipMultData.GetValue<string>("total", ""));  //发送钉钉信息
                            WxPublicMessageCommon.SendTemplateMessage(6, vipMultData.GetValue<string>("vipcardno"), data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, baseAction.FRealTotal.ToString(), integral, "1",
                                 vipMultData.GetValue<string>("total", ""));  //向RMQ发起微信消息发送请求
                            SMSCommon.AutoSendSMS(7, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, vipMultData.GetValue<string>("vipcardno"), baseAction.FRealTotal.ToString(), integral, "1",
                                 vipMultData.GetValue<string>("total", ""));  //向RMQ发起手机短信服务
                        }
                        else
                        {
                            DDCommon.AutoSendMessage(2, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, vipMultData.GetValue<string>("vipcardno"), baseAction.FRealTotal.ToString(), integral, "0",
                                 vipMultData.GetValue<string>("total", ""));  //发送钉钉信息
                            WxPublicMessageCommon.SendTemplateMessage(6, vipMultData.GetValue<string>("vipcardno"), data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, baseAction.FRealTotal.ToString(), integral, "0",
                                 vipMultData.GetValue<string>("total", ""));  //向RMQ发起微信消息发送请求
                            SMSCommon.AutoSendSMS(7, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, vipMultData.GetValue<string>("vipcardno"), baseAction.FRealTotal.ToString(), integral, "0",
                                 vipMultData.GetValue<string>("total", ""));  //向RMQ发起手机短信服务
                        }
                        bl = true;
                    }
                    else
                    {
                        DDCommon.AutoSendMessage(2, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, vipMultData.GetValue<string>("vipcardno"), baseAction.FRealTotal.ToString(), "0", "1",
                            vipMultData.GetValue<string>("total", ""));  //发送钉钉信息
                        WxPublicMessageCommon.SendTemplateMessage(6, vipMultData.GetValue<string>("vipcardno"), data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, baseAction.FRealTotal.ToString(), "0", "1",
                           vipMultData.GetValue<string>("total", ""));  //向RMQ发起微信消息发送请求
                        SMSCommon.AutoSendSMS(7, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, vipMultData.GetValue<string>("vipcardno"), baseAction.FRealTotal.ToString(), "0", "1",
                            vipMultData.GetValue<string>("total", ""));  //向RMQ发起手机短信服务
                        lssave = "0";
                    }
                }
            }
            //非多会员
            if (!bl)
            {
                // Runs when no multi-member entry matched FVipCard, including when there is no
                // multi-member list. A card flag of 1 is kept only when GetVIPSaveTotal is
                // nonzero, so lssave 1 with xflssave 0 is sent as 0.
                decimal xflssave = new RetailHelper(baseAction).GetVIPSaveTotal();
                if (lssave == "1")
                {
                    lssave = xflssave == 0 ? "0" : "1";
                }
                DDCommon.AutoSendMessage(2, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, baseAction.FVipCard, baseAction.FRealTotal.ToString(), integral, lssave, xflssave.ToString());
                WxPublicMessageCommon.SendTemplateMessage(6, baseAction.FVipCard, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, baseAction.FRealTotal.ToString(), integral, lssave, xflssave.ToString());
                SMSCommon.AutoSendSMS(7, data.GetValue<int>("retailvchcode", 0), (int)baseAction.vchType, baseAction.FVipCard, baseAction.FRealTotal.ToString(), integral, lssave, xflssave.ToString());
            }
        }

        /// <summary> 会员卡自动升级方法
        /// </summary>
        private void VipCardAutoUpdate()
        {
            // Runs only for a bill with a card (FVipNo nonzero) whose GetAutoUpdate answers 1. An
            // empty update-info list stops silently; cardstate 1 or 2 stops with a message box;
            // otherwise VipToUpdate runs, where 0 means success, -6 gives the expiry message and
            // any other value the rule-changed message.
            if (baseAction.FVipNo != 0)
            {
                if (VipUpdateService.GetAutoUpdate(baseAction.FVipNo) == 1)//判断是否需要自动升级
                {
                    IHashObject item = new HashObject();
                    item["OperatorID"] = UserInfo.UserID;
                    item["CardID"] = baseAction.FVipNo;
                    // Only the first row of the update info is checked for the card state.
                    IList list = extProxy.GetUpdateInfo(FormatData.ObjToInt32(baseAction.FVipNo, 0));
                    if (list.Count == 0)
                    {
                        return;
                    }
                    int state = (list[0] as IHashObject).GetValue<int>("cardstate", 0);
                    if (state == 1 || state == 2)
                    {
                        GraspMessageBox.Show("该卡已经停用或者挂失！");
                        return;
                    }
                    int result = VipUpdateService.VipToUpdate(item);
                    string message = string.Empty;
                    if (result != 0)
                    {
                        if (result == -6)
                        {
                            message = "该会员卡有效期已过！";
                        }
                        else
                        {
                            message = "升级卡错误，卡类型升级规则已经改变，请检查数据！";
                        }
                        UIUtils.CheckError(true, message);
                        return;
                    }
                    else
                    {
                        // The success text shows the card number from the form label, not FVipNo.
                        GraspMessageBox.Show(string.Format("卡号：<{0}>会员卡达到升级条件，已成功升级！", baseAction.Form.lblVipCardID.Text.Trim()));
                    }
                }
            }
        }

        //提醒重新录入单价不为零
        public void AgainInputCostPrice(IHashObject resultData)
        {
            // Handles erroNum -5 from posting: asks for one product's cost price in the check
            // dialog as mode -514, with tableWhere ptypeid,unit,0,0,0; built from the error data.
            CheckSaveBillAction checkAction = new CheckSaveBillAction();
            checkAction.PageParams["warnType"] = 1;
            checkAction.PageParams["checkmode"] = -514;
            checkAction.PageParams["retailLoadData"] = true;
            checkAction.PageParams["tableWhere"] = resultData.GetValue<string>("ptypeid", string.Empty) + "," + resultData.GetValue<int>("unit", 0) + ",0,0,0;";
            checkAction.ExecuteModal();
            checkAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // On Ok the first dialog row's cost price is written to every grid row with the
                // same ptypeid and unit, found by repeated FindPtypeRow calls that start just
                // after the previous hit until a negative index comes back.
                decimal costprice = (checkAction.gridDataList[0] as IHashObject).GetValue<decimal>("costprice", 0);
                int rowindex = baseAction.retailHelper.FindPtypeRow(resultData.GetValue<string>("ptypeid", string.Empty), resultData.GetValue<int>("unit", 0), 0);
                while (rowindex >= 0)
                {
                    IHashObject rowData = baseAction.Form.Grid.GetRowData(rowindex);
                    // With unit 0 the entered price is stored as is; otherwise it is divided by
                    // the row's urate, so 12 with urate 6 stores 2.
                    rowData["costprice"] = resultData.GetValue<int>("unit", 0) == 0 ? costprice : costprice / rowData.GetValue<decimal>("urate", 0);
                    if (costprice == 0)
                    {
                        rowData["zerocostprice"] = 1;
                    }
                    baseAction.Form.Grid.ModifyRowData(rowindex, rowData, true);
                    rowindex = baseAction.retailHelper.FindPtypeRow(resultData.GetValue<string>("ptypeid", string.Empty), resultData.GetValue<int>("unit", 0), rowindex + 1);
                }
                // The appended segment follows ModifyPtypeCostPrice's format with colrowno fixed
                // at 0, for example A1,2,12,0,0; for a nonzero price; the flags are then set and
                // SaveData(1) re-saves.
                baseAction.FInputcostPricestr = baseAction.FInputcostPricestr + resultData.GetValue<string>("ptypeid", string.Empty) + "," + resultData.GetValue<int>("unit", 0) + "," + costprice;
                baseAction.FInputcostPricestr = costprice == 0 ? baseAction.FInputcostPricestr + ",1" : baseAction.FInputcostPricestr + ",0";
                baseAction.FInputcostPricestr = baseAction.FInputcostPricestr + ",0;";
                baseAction.FSaveDupData = 1;
                baseAction.FdupGain = 1;
                baseAction.retailHelper.SaveData(1);
            };
            checkAction.Form.Cancel += delegate(object sender1, CancelEventArgs e1)
            {
                // Cancel drops the bill state through the same helper resets as a cancelled check
                // warning.
                baseAction.Form.InputCode.Text = String.Empty;
                baseAction.retailHelper.ClearVarData();
                baseAction.retailHelper.ClearDlyRetailData(resultData);
                baseAction.retailHelper.ClearPromotypePtype(true);
            };
        }


    }
}
