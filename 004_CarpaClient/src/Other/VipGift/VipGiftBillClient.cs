/*
 * Runs a sequence of server-side checks on a VIP gift bill after it is saved, then posts it and
 * finishes the save on the form. CheckSaveAfterBill starts a walk over a fixed list of check modes
 * in CheckIndex. Each mode that system settings leave enabled is sent to CheckVchData. A non-null
 * reply opens a modal prompt, which either continues from the next mode or deletes the saved
 * draft. When the last mode passes, GotoPassVch posts the bill and branches on the returned error
 * number. Depending on that number it asks for a missing cost price, shows an error, or completes
 * the save through the owning VipGiftUseAction.
 */
using CarpaServer.Bill.RetailBill.Proxy;
using CarpaServer.Other.VipGift.Proxy;
using CarpaClient.Vch;
namespace CarpaClient.Other.VipGift
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme;
    using CarpaServer.Common.Proxy;
    using System;
    using System.ComponentModel;
    using System.Windows.Controls;

    public class VipGiftBillClient
    {
        /// <summary>
        /// The owning action; its form, grid, button flag and save methods are read and written
        /// after posting.
        /// </summary>
        private VipGiftUseAction baseAction;
        /// <summary>
        /// Serves both the per-mode checks and the draft deletion that follows a rejected check.
        /// </summary>
        private VipGiftUseServiceProxy retailBillService;

        public VipGiftBillClient(VipGiftUseAction action)
        {
            this.baseAction = action;
            this.retailBillService = new VipGiftUseServiceProxy();
        }

        /// <summary>
        /// Entry point after saving; data is the bill payload and is shared by every later step of
        /// the chain.
        /// </summary>
        public void CheckSaveAfterBill(IHashObject data)
        {
            int[] checkMode = new int[] { 
                0x1f7, 0x1f8, 0x1f9, 0x1fa, 0x1fb, 0x1fc, 0x1fd, 0x1fe, 0x1ff, 0x200, 0x201, 0
             };
            // Preset before any check runs; no path in this class changes it afterwards.
            data["return.code"] = -1;
            this.CheckIndex(checkMode, 0, data);
            return;
        }

        /// <summary>
        /// Resumes checking at index, so a confirmed prompt can carry on from the mode after the
        /// one that raised it. When index is at or past the array length, the loop body never runs
        /// and nothing happens.
        /// </summary>
        private void CheckIndex(int[] checkMode, int index, IHashObject data)
        {
            int i = index;
            while (i < checkMode.Length)
            {
                // Skips a mode when its system switch is off. For example, with
                // SysCon.MinSalePrice false, 0x1f7, 0x1f8 and 0x1f9 are all skipped and the first
                // server call uses 0x1fa. The final 0 matches no condition, so it is always sent.
                if ((!SysCon.MinSalePrice && ((checkMode[i] == 0x1f7) || (checkMode[i] == 0x1f8) || (checkMode[i] == 0x1f9))) || (!SysCon.MinSPNosettle && (checkMode[i] == 0x1fa)) || (!SysCon.NegGoodsInfo && (checkMode[i] == 0x1fd)) || (!SysCon.VirNegGoodsInfo && (checkMode[i] == 0x1fe)) || (!SysCon.VirNegGoodsNoSettle && (checkMode[i] == 0x1ff)))
                {
                    i++;
                }
                else
                {
                    // The mode goes into the payload under "checkmode", so data carries whichever
                    // mode was sent last.
                    data["checkmode"] = checkMode[i];
                    IHashObject obj3 = this.retailBillService.CheckVchData(data);
                    // A null reply means the mode passed; only a pass on the final entry leads on
                    // to posting.
                    if ((obj3 == null) && (i < (checkMode.Length - 1)))
                    {
                        i++;
                    }
                    else if ((obj3 == null) && (i >= (checkMode.Length - 1)))
                    {
                        this.GotoPassVch(data);
                        return;
                    }
                    else
                    {
                        // A non-null reply holds the warning details, and it becomes the prompt
                        // page's parameters. The loop returns at once, so the rest of the chain
                        // continues only from the prompt's handlers.
                        CheckSaveBillAction action = new CheckSaveBillAction();
                        action.Form.PageParams = obj3;
                        action.ExecuteModal();
                        action.Form.Ok += delegate (object sender1, CancelEventArgs e1)
                        {
                            if (action.warnType != 0)
                            {
                                // A nonzero warnType lets the user go on; i still holds the
                                // current mode because the method returned right after this
                                // handler was attached.
                                this.CheckIndex(checkMode, i + 1, data);
                            }
                            else
                            {
                                // warnType 0 ends the chain, and the saved draft is removed just
                                // as on Cancel.
                                this.retailBillService.DeleteSaveDraft(data, delegate {});
                            }
                        };
                        action.Form.Cancel += delegate (object sender1, CancelEventArgs e1)
                        {
                            this.retailBillService.DeleteSaveDraft(data, delegate
                            {
                            });
                        };
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Posts the bill, then dispatches on the erroNum in the server's reply.
        /// </summary>
        private void GotoPassVch(IHashObject data)
        {
            PassVchBillServiceProxy proxy = new PassVchBillServiceProxy();
            // The save state is set on the shared payload, so it is also present in data if a
            // later step reuses it.
            data["billsavestate"] = 3;
            proxy.PassVch(data, delegate (IHashObject resultData)
            {
                int num = resultData.GetValue<int>("erroNum", 0);
                // An erroNum of -5 asks for a cost price, and -302 to -304 show the error screen.
                // Any other value continues with the normal save.
                if (resultData.GetValue<int>("erroNum", 0) == -5)
                {
                    this.InputCostPrice(data, resultData);
                }
                else if (((num == -302) || (num == -303)) || (num == -304))
                {
                    this.ShowSnError(data, resultData);
                }
                else
                {
                    // Prints only when the form's print flag is "1" and printing before save is
                    // enabled. Setting the flag to 2 first keeps this step from running again for
                    // the same bill.
                    if ((Convert.ToString(this.baseAction.Form.IsPrintPost.Value) == "1") && SysCon.PrintBeforeSave)
                    {
                        this.baseAction.Form.IsPrintPost.Value = 2;
                        this.baseAction.Form.Print.DoClick();
                    }
                    // SaveBillDly returns an error message, with an empty string on success. The
                    // new voucher code defaults to "0" when the payload lacks save_newvchcode.
                    string str = this.baseAction.SaveBillDly(this.baseAction.sDealGuid, this.baseAction.sFGUID_VGU, data.GetValue<string>("save_newvchcode", "0"), "deal_data");
                    if (!CustomString.Empty(str))
                    {
                        // The button flag is reset before reporting the error, so the clear and
                        // close block below is skipped for a failed save.
                        this.baseAction.CurBtnFlag = 0;
                        UIUtils.CheckError(!CustomString.Empty(str), str);
                    }
                    // A flag of 1 clears the form and stores the returned number as the task
                    // number. The form is then closed unless system setting 0x15 is on.
                    if (this.baseAction.CurBtnFlag == 1)
                    {
                        this.baseAction.Form.TaskNumber.Value = resultData.GetValue<string>("number", "");
                        this.baseAction.ClearFormData();
                        if (!SysCon.GetSysCon(0x15))
                        {
                            this.baseAction.Form.Close(true);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Opens a modal error page with the bill's vchcode as tmpId and the server's error number.
        /// </summary>
        private void ShowSnError(IHashObject data, IHashObject errData)
        {
            ShowErrorAction action = new ShowErrorAction();
            action.PageParams["tmpId"] = data.GetValue<string>("vchcode", string.Empty);
            action.PageParams["erroNum"] = errData.GetValue<int>("erroNum", 0);
            action.ExecuteModal();
        }

        /// <summary>
        /// Prompts for a cost price that posting could not find, writes it to the matching grid
        /// rows, and saves again. newData supplies ptypeid and unit.
        /// </summary>
        private void InputCostPrice(IHashObject data, IHashObject newData)
        {
            string fullName = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", newData["ptypeid"].ToString(), "pfullname").ToString();
            // Stops here when permission 0x193 is missing, with a message that the cost is missing
            // and cannot be entered.
            UIUtils.CheckError(!CarpaClient.Common.LimitUtils.Limit(0x193), "找不到商品\"" + fullName + "\"的成本且您没有成本权限，不能过账！");
            string userCode = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", newData["ptypeid"].ToString(), "pusercode").ToString();
            string unitName = ClientBillUtils.GetUnitBaseInfo("name", newData["ptypeid"].ToString(), newData.GetValue<int>("unit", 0));
            string msg = string.Format("商品编号：{0}；\r\n商品全名：{1}；\r\n商品单位：{2}", userCode, fullName, unitName);
            GraspMessageBox.Prompt("请输入成本价", msg, new decimal?((decimal)0M), DitDefInfo.DitPrice, false, delegate (decimal? costPrice) {
                // A prompt result of -1000000000 ends the callback without changing any row.
                if (costPrice == -1000000000M)
                {
                    return;
                }
                costPrice = FormatData.FormatPrice(costPrice);
                CarpaServer.Common.Proxy.VchType type = CarpaServer.Common.Proxy.VchType.退货;
                CarpaServer.Common.Proxy.VchType[] types = new CarpaServer.Common.Proxy.VchType[] { CarpaServer.Common.Proxy.VchType.销售, CarpaServer.Common.Proxy.VchType.收款, CarpaServer.Common.Proxy.VchType.采购送货, CarpaServer.Common.Proxy.VchType.委托代销结算, CarpaServer.Common.Proxy.VchType.销售开单 };
                bool valid;
                // type is fixed to 退货, so which range applies depends only on whether CheckExists
                // finds it in types. One branch requires a value above 0; the other allows 0
                // through 100000000.
                if (VchTypeHelper.CheckExists(type, types))
                {
                    valid = costPrice > 0M;
                }
                else
                {
                    valid = (costPrice >= 0M) && (costPrice <= 100000000M);
                }
                // After the message is closed, an out-of-range value reopens the same prompt
                // through a recursive call.
                if (!valid)
                {
                    string str = CarpaClient.VchTypeHelper.CheckExists(type, types) ? "只能录入大于0，小于等于100000000的数字！" : "只能录入大于等于0，小于等于100000000的数字！";
                    GraspMessageBox.Show(str, delegate {
                        InputCostPrice(data, newData);
                    });
                    return;
                }
                foreach (IHashObject obj2 in this.baseAction.Form.Grid.SaveData())
                {
                    // Only rows with the same ptypeid and unit as the failed item are updated.
                    if ((obj2["ptypeid"].ToString() != newData["ptypeid"].ToString()) || (obj2["unit"].ToString() != newData["unit"].ToString()))
                    {
                        continue;
                    }
                    // For a nonzero unit, the entered price is divided by the row's urate. For
                    // example, 12 with urate 6 stores 2 after FormatPrice; for unit 0 the entered
                    // value is stored as is.
                    obj2["costprice"] = (newData.GetValue<int>("unit") != 0) ? new decimal?(FormatData.FormatPrice(costPrice / obj2.GetValue<decimal>("urate"))) : costPrice;
                    // A zero price is flagged with zerocostprice only when the fixed type is found
                    // in this second list.
                    if ((costPrice == 0M) && VchTypeHelper.CheckExists(type, new CarpaServer.Common.Proxy.VchType[] { CarpaServer.Common.Proxy.VchType.调拨开单, CarpaServer.Common.Proxy.VchType.采购送货, CarpaServer.Common.Proxy.VchType.采购, CarpaServer.Common.Proxy.VchType.采购退货, CarpaServer.Common.Proxy.VchType.批发单位补进货, CarpaServer.Common.Proxy.VchType.批发单位复核, CarpaServer.Common.Proxy.VchType.零售, CarpaServer.Common.Proxy.VchType.退货, CarpaServer.Common.Proxy.VchType.零售残次, CarpaServer.Common.Proxy.VchType.退货残次, CarpaServer.Common.Proxy.VchType.零售赠送 }))
                    {
                        obj2["zerocostprice"] = 1;
                    }
                    // Writes the row back at its own __rowIndex so the grid reflects the new cost.
                    this.baseAction.Form.Grid.ModifyRowData(obj2.GetValue<int>("__rowIndex"), obj2, true);
                }
                // Repeats the save with the current button flag, which runs posting again with the
                // new cost prices.
                this.baseAction.SaveData(this.baseAction.CurBtnFlag, true);
            }, false, CharsKind.数字);
        }
    }
}
