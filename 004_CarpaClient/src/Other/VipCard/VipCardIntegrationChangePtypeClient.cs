/*
 * Runs a chain of pre-posting checks for a points-for-goods exchange bill, then posts the bill and
 * records the points deal. CheckSaveAfterBill starts the chain. CheckIndex queries the server once
 * per enabled check mode and stops at the first mode that returns data, showing it in a dialog
 * whose OK resumes at the next mode and whose Cancel deletes the saved draft. When the last mode
 * returns nothing, GotoPassVch posts the bill and saves the integral deal from the owning action's
 * form. It branches to a cost-price prompt or a serial-number error view on specific error codes,
 * and InputCostPrice writes the entered cost into matching grid rows and re-saves through the
 * action.
 */
using CarpaServer.Bill.RetailBill.Proxy;
using CarpaServer.Other.VipCard.Proxy;
using CarpaClient.Vch;
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using GProgressBar;
using CarpaClient;
using CarpaClient.Base;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Other.VipCard
{
    public class VipCardIntegrationChangePtypeClient
    {
        /// <summary>
        /// Owning action whose form, service, CurBtnFlag, GetSummery and SaveData are used by the
        /// posting and cost-price steps.
        /// </summary>
        VipCardIntegrationChangePtypeAction baseAction = null;
        /// <summary>
        /// Proxy used for the per-mode CheckVchData calls and for deleting the saved draft when the
        /// user stops.
        /// </summary>
        private VipCardIntegrationChangePtypeServiceProxy retailBillService;

        public VipCardIntegrationChangePtypeClient(VipCardIntegrationChangePtypeAction action)
        {
            this.baseAction = action;
            this.retailBillService = new VipCardIntegrationChangePtypeServiceProxy();
        }

        public void CheckSaveAfterBill(IHashObject data)
        {
            // Modes are tried left to right. The trailing 0 has no SysCon switch, so it is always
            // queried last, and its empty answer is what triggers posting.
            int[] checkMode = new int[] { 503, 504, 505, 506, 507, 508, 509, 510, 511,512,513,519,0 };
            data["return.code"] = -1;
            this.CheckIndex(checkMode, 0, data);
        }
        //data：操作信息；data[return.code]，返回信息值；
        private void CheckIndex(int[] checkMode, int index, IHashObject data)
        {
            // The loop starts at index so that a resumed chain skips modes already passed; the OK
            // handler passes i + 1.
            for (int i = index; i < checkMode.Length; i++)
            {
                // A mode is skipped only when its SysCon switch is off. For example, with
                // MinSalePrice false, 503 to 505 are passed over, and the first query uses 506 if
                // MinSPNosettle is on. Modes 507, 508, 512, 513 and 0 have no switch and are
                // always queried.
                if (!((!SysCon.MinSalePrice && (checkMode[i] == 503 || checkMode[i] == 504 || checkMode[i] == 505)) ||
                    //保存审核管理规范信息提示模式（保存审核管理规范产生警报提示，0=不显示，1=显示），保存审核管理规范信息提示模式（一般产生警报提示，0=不显示，1=显示），保存审核管理规范信息提示模式（警告产生警报提示(0=不显示，1=显示）或者锁定账）
                    (!SysCon.MinSPNosettle && checkMode[i] == 506) ||
                    //保存审核“禁止价格为0的零售非结算单过账”功能批发售价策略为”锁定“的商品不允许保存，图品报警
                    (!SysCon.NegGoodsInfo && checkMode[i] == 509) ||
                    //保存审核负库存非结算单过账配置信息 :设置成警告时提示的负库存图品
                    (!SysCon.VirNegGoodsInfo && checkMode[i] == 510) ||
                    //保存审核允许虚仓负库存非结算单过账配置信息 :设置成警告时提示的负虚仓库存图品
                    (!SysCon.VirSiteQytGoodsInfo && checkMode[i] == 519) ||
                    //保存审核负虚仓非结算单过账配置信息:设置成警告时提示的负虚仓总量图品
                    (!SysCon.VirNegGoodsNoSettle && checkMode[i] == 511)))

                {
                    data["checkmode"] = checkMode[i];
                    // This call returns its answer directly. A null answer on a mode before the
                    // last lets the loop move on to the next mode.
                    IHashObject responseData = retailBillService.CheckVchData(data);
                    if (responseData != null || i >= checkMode.Length - 1)
                    {
                        // Posting happens only when the final mode comes back empty. A non-null
                        // answer on any mode, the last included, opens the dialog instead.
                        if (responseData == null && i >= checkMode.Length - 1)
                        {
                            this.GotoPassVch(data);
                            return;
                        }
                        CheckSaveBillAction checkAction = new CheckSaveBillAction();
                        checkAction.Form.PageParams = responseData;
                        checkAction.ExecuteModal();
                        // OK with a nonzero warnType continues the chain from the next mode. A
                        // zero warnType deletes the saved draft and ends the flow.
                        checkAction.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
                        {
                            if (checkAction.warnType != 0)
                            {
                                this.CheckIndex(checkMode, i + 1, data);
                            }
                            else {//因警告他又不继续保存了
                                this.retailBillService.DeleteSaveDraft(data, delegate() 
                                { 
                                
                                });
                            }
                        });
                        // Cancel also deletes the saved draft, so no check further down the list
                        // is run.
                        checkAction.Form.Cancel += new System.EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
                        {
                            this.retailBillService.DeleteSaveDraft(data, delegate()
                            {

                            });
                        });
                        // This return ends the current pass; any further checking happens only
                        // through the OK handler's recursive call.
                        return;
                    }
                }
            }
        }

        //data：操作信息；data[return.code]，返回信息值；

        private void GotoPassVch(IHashObject data)
        {
            PassVchBillServiceProxy sevice = new PassVchBillServiceProxy();
            data["billsavestate"] = 3;
            sevice.PassVch(data, delegate(IHashObject resultData)
            {
                int erroNum = resultData.GetValue<int>("erroNum", 0);

                // Error -5 diverts to the cost-price prompt, which re-saves through the action
                // instead of continuing here.
                if (resultData.GetValue<int>("erroNum", 0) == -5)
                {
                    this.InputCostPrice(data, resultData);
                    return;
                }
                // Errors -302, -303 and -304 open the error view, and the integral deal is not
                // saved.
                if (erroNum == -302 || erroNum == -303 ||
                    erroNum == -304) 
                {
                    this.ShowSnError(data, resultData);
                    return;
                }

                // IsPrintPost moves from 1 to 2 before the print button is clicked, so this branch
                // runs only once per value of 1.
                if (Convert.ToString(baseAction.Form.IsPrintPost.Value) == "1" && SysCon.PrintBeforeSave)
                {
                    baseAction.Form.IsPrintPost.Value = 2;
                    baseAction.Form.XWPrint.DoClick();
                
                }

                // The deal record combines the form's save data with the card, bill type and new
                // bill code kept in data under save_ keys. dealIntegral is parsed from the points
                // text with a default of 0.
                IHashObject saveData = baseAction.Form.SaveData();
                saveData["cardid"] = data["save_cardid"];
                saveData["vchtype"] = data["save_vchtype"];
                saveData["vchcode"] = data["save_newvchcode"];
                saveData["dealIntegral"] = FormatData.StringToInt32(baseAction.Form.DealIntegral.Text, 0);
                saveData["inputno"] = UserInfo.UserID;
                saveData["atypeid"] = baseAction.Form.Atype.Value;
                saveData["etypeid"] = baseAction.Form.Etype.Value;
                saveData["dealdate"] = FormatData.DateTimeToDate(Convert.ToDateTime(UserInfo.LoginDate));
                saveData["dealwhat"] = "积分换商品";
                saveData["comment"] = baseAction.Form.Mtype.Text;
                saveData["summary"] = baseAction.GetSummery();
                saveData["msg"] = "";

                baseAction.Service.DoSaveIntegral(saveData, delegate(IHashObject objRet)
                {
                    //如果执行返回不成功，则过账按钮的状态要恢复成可执行的状态(主要是考虑到在执行过账后，执行审核，执行失败，所以要将这个值恢复成0)
                    if (objRet.GetValue<int>("ret", 0) != 0)
                    {
                        // Resetting CurBtnFlag to 0 makes the post button usable again and also
                        // keeps the success block below from running.
                        baseAction.CurBtnFlag = 0;
                        UIUtils.CheckError(!(objRet.GetValue<int>("ret", 0) == 0), objRet.GetValue<string>("return.msg", "操作失败!"));
                    }

                    // Only a flag of 1 sends card-holder notifications by internal message, SMS
                    // and WeChat template. It then closes the form once the success box is
                    // dismissed.
                    if (baseAction.CurBtnFlag == 1)
                    {
                        //自动给客户发短信以及系统内部通知
                        DDCommon.AutoSendMessage(3, 0, 0, baseAction.Form.CardNo.Text,baseAction.Form.DealIntegral.Text, "", "", "");
                        //自动给客户发短信
                        CarpaClient.SMS.SMSCommon.AutoSendSMS(3, 0, 0, baseAction.Form.CardNo.Text, baseAction.Form.DealIntegral.Text, "", "", "");
                        //自动给客户发微信模板消息
                        CarpaClient.WeiXinPublic.WxPublicMessageCommon.SendTemplateMessage(3, baseAction.Form.CardNo.Text,0, 0, baseAction.Form.DealIntegral.Text, "", "", "");

                        GraspMessageBox.Show("已经成功兑换商品！", delegate()
                        {
                            baseAction.Form.DoOk();
                        });
                    }
                });
            });
        }

        private void ShowSnError(IHashObject data, IHashObject errData)
        {
            ShowErrorAction showError = new ShowErrorAction();
            // The error view receives the bill's vchcode as tmpId (empty when absent) together
            // with the error number from the posting result.
            showError.PageParams["tmpId"] = data.GetValue<string>("vchcode", string.Empty);
            showError.PageParams["erroNum"] = errData.GetValue<int>("erroNum", 0);
            showError.ExecuteModal();
        }

        /// <summary>
        /// 录入缺少的成本价后重新保存
        /// </summary>
        /// <param name="data"></param>
        /// <param name="newData"></param>
        private void InputCostPrice(IHashObject data, IHashObject newData)
        {
            string ptypename = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", newData["ptypeid"].ToString(), "pfullname").ToString();
            // The product's full name is looked up from the base-info cache so that the permission
            // message can name it. The check uses limit 403 with view rights.
            UIUtils.CheckError(!LimitUtils.Limit(403, OperatorLimit.LimitView, 0), "找不到商品\"" + ptypename + "\"的成本且您没有成本权限，不能过账！");

            string ptypecode = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", newData["ptypeid"].ToString(), "pusercode").ToString();
            string unitName = ClientBillUtils.GetUnitBaseInfo("name", newData["ptypeid"].ToString(), newData.GetValue<int>("unit", 0));
            GraspMessageBox.Prompt("请输入成本价", string.Format("商品编号：{0}；\r\n商品全名：{1}；\r\n商品单位：{2}", ptypecode, ptypename, unitName), 0.0m, DitDefInfo.DitPrice, false, delegate(decimal? costPrice)
            {
                // A result of -1000000000 ends the flow without touching the grid or re-saving.
                if (costPrice == -1000000000m)
                {
                return;
                }
                
                costPrice = FormatData.FormatPrice(costPrice);
                // The bill type is fixed, so both CheckExists tests below always give the same
                // answer here.
                VchType billType = CarpaServer.Common.Proxy.VchType.RetailBill_Type139;

                VchType[] checkBillTypeList = new VchType[] 
                {
                   CarpaServer.Common.Proxy.VchType.VipCard_Recharge_Type71,
                   CarpaServer.Common.Proxy.VchType.GeneralDownEsc_Type87,
                   CarpaServer.Common.Proxy.VchType.PurchaseBill_Type25,
                   CarpaServer.Common.Proxy.VchType.RetailBill_Type14,
                   
                   CarpaServer.Common.Proxy.VchType.MakeUpClothBill_Type126,
                };
                              
                // A price is accepted when CheckExists is true and the price is above 0, or when
                // CheckExists is false and the price is from 0 to 100000000. For example, 0 passes
                // only in the second case. Otherwise the matching hint is shown and the prompt
                // reopens by recursion.
                if (!(VchTypeHelper.CheckExists(billType, checkBillTypeList) && (costPrice > 0) || 
                    ( !VchTypeHelper.CheckExists(billType, checkBillTypeList) && ( costPrice >= 0 && costPrice <= 100000000 ))))
                {
                    string tipInfo = VchTypeHelper.CheckExists(billType, checkBillTypeList) ? "只能录入大于0，小于等于100000000的数字！" : "只能录入大于等于0，小于等于100000000的数字！";
                    GraspMessageBox.Show(tipInfo, delegate()
                    {
                        this.InputCostPrice(data, newData);
                    });
                    return;
                }

                IList dataList = baseAction.Form.Grid.SaveData() as IList;
                foreach (IHashObject objCurData in dataList)
                {
                    // Rows match on product and unit compared as strings, so every row with that
                    // product and unit gets the price.
                    if (objCurData["ptypeid"].ToString() == newData["ptypeid"].ToString() && objCurData["unit"].ToString() == newData["unit"].ToString())
                    {
                        // Unit 0 takes the entered price directly. Otherwise the price is divided
                        // by the row's urate, so 24 with a urate of 12 gives 2 before formatting.
                        objCurData["costprice"] = newData.GetValue<int>("unit") == 0 ? costPrice : FormatData.FormatPrice(costPrice / objCurData.GetValue<decimal>("urate"));
                        if (costPrice == 0)
                        {
                            if (VchTypeHelper.CheckExists(billType, new VchType[] { VchType.MarketPriceBill_Type11, VchType.PurchaseBill_Type25, VchType.BrandReturnStockBill_Type31, VchType.ProducePckBill_Type6, VchType.BrandRegetBill_Type21, VchType.BrandDispatchBill_Type45, VchType.BrandDrawBill_Type9, VchType.RetailBill_Type139, VchType.PurchaseReturnBill_Type142, VchType.BrandPrepareBill_Type16, VchType.BrandReturnPrepareBill_Type17 }))
                            {
                                //进销存类单据录入的成本价为0时，此项置为1
                                objCurData["zerocostprice"] = 1;
                            }
                        }
                        // The changed row is written back into the grid at its __rowIndex before
                        // the re-save.
                        baseAction.Form.Grid.ModifyRowData(objCurData.GetValue<int>("__rowIndex"), objCurData, true);
                    }
                }

                // Re-saves with the current button flag and true, running the save path again with
                // the corrected costs.
                baseAction.SaveData(baseAction.CurBtnFlag, true);
            });
        }
    }
}
