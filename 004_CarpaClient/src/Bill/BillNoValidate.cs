/*
 * Checks whether the current bill number already exists on the server and lets the user decide
 * what to do about a duplicate. BeginInvoke builds the lookup hash from the bill model and save
 * state up front. It then returns an ExecuteInvoker whose callback runs IsExistVchNumber and
 * either calls e.Invoke straight away or shows a GraspMessageBox prompt. The chosen button then
 * decides between requesting a new number, calling e.Invoke, or stopping. The snlex2_nonerepeat
 * setting changes both the prompt wording and the buttons offered.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Bill
{
    public class BillNoValidate : GoodsValidation, IExecuteInvoker
    {
        public BillNoValidate(GoodsBill bill)
            : base(bill)
        {

        }

        public ExecuteInvoker BeginInvoke()
        {
            IBillClientModel billModel = this.GoodsBill.BillModel;
            // A null or empty bill number skips the check entirely: no invoker is built and null
            // is returned.
            if (string.IsNullOrEmpty(billModel.BillNumber))
                return null;

            // The query values are read into the hash here, before the callback exists, so the
            // lookup sends what the model held when BeginInvoke ran, not when the callback runs.
            IHashObject isExistVch = new HashObject();
            isExistVch["vchcode"] = billModel.VchCode;
            isExistVch["vchcodenew"] = billModel.VchCode;
            isExistVch["vchtype"] = billModel.VchType;
            isExistVch["billdate"] = "";
            isExistVch["billnumber"] = billModel.BillNumber;
            isExistVch["number"] = "";
            isExistVch["computer"] = "";
            BillSaveState saveState = this.GoodsBill.Action.GoodsBillState.BillSaveState;
            // nwork is 1 for an unsaved bill, or for a modified bill whose VchType passes
            // PhysicalStocksVchtypes; every other case, such as a modified bill of another type,
            // sends 6.
            if (saveState == BillSaveState.UNSAVED || (saveState == BillSaveState.MODIFIED && VchTypeHelper.PhysicalStocksVchtypes(this.GoodsBill.BillModel.VchType)))
            {
                isExistVch["nwork"] = 1;
            }
            else
            {
                isExistVch["nwork"] = 6;
            }
            return new ExecuteInvoker(e =>
            {
                bool isExist = this.GoodsBill.BillWebService.IsExistVchNumber(isExistVch);
                if (!isExist)
                {
                    e.Invoke();
                }
                else
                {
                    // When snlex2_nonerepeat is "1", a duplicate cannot be kept: the message gains
                    // an extra clause, only two buttons are offered, and answering the second
                    // button no longer calls e.Invoke.
                    bool noNeRepeat = SysData.GetSysData("snlex2_nonerepeat").ToString() == "1";
                    string msg = string.Empty;
                    // The first wording is used for order types, for modified bills, or when
                    // snlex2 is not "1"; only a non-order bill that is not MODIFIED with snlex2
                    // equal to "1" gets the second wording.
                    if (VchTypeHelper.OrderVchtypes(this.GoodsBill.BillModel.VchType) || this.Action.GoodsBillState.BillSaveState == BillSaveState.MODIFIED || SysData.GetSysData("snlex2").ToString() != "1")
                    {
                        msg = string.Format("在已保存的单据中已经有此单据编号，{0}是否重新\n产生新编号？", noNeRepeat ? "不能保存，" : string.Empty);
                    }
                    else
                    {
                        msg = string.Format("在已过账的单据中已经有此单据编号，{0}是否重新\n产生新编号？", noNeRepeat ? "不能保存，" : string.Empty);
                    }
                    string[] btns;
                    if (noNeRepeat)
                        btns = new string[] { "是(Y)", "否(N)" };
                    else
                        btns = new string[] { "是(Y)", "否(N)", "取消(C)" };
                    // action is the index of the chosen button, and -1 shares the branch of index
                    // 2. Every answer first resets IsKeyPressed to false.
                    GraspMessageBox.Ask(msg, btns, true, (action) =>
                    {
                        ((EditControl)this.Action.Form.IsKeyPressed).Value = false;
                        if (action == 0)
                        {//产生新单据编号
                            // The first button asks the server for a new number from the type, the
                            // current number and MacAddress, and writes the result into the
                            // BillNumber control; e.Invoke is not called on this path.
                            this.GoodsBill.BillWebService.CreateNewBillNumber((int)this.GoodsBill.BillModel.VchType, this.GoodsBill.BillModel.BillNumber, AppUtilsClient.MacAddress, (string newBillNumber) =>
                            {
                                ((EditBase)this.Form.BillNumber).Text = newBillNumber;
                            });
                        }
                        else if (action == 1)
                        {
                            // With noNeRepeat set, the second button clears IsPrintPost and stops;
                            // without it, the second button accepts the duplicate and calls
                            // e.Invoke.
                            if (noNeRepeat)
                            {
                                ((EditControl)this.Form.IsPrintPost).Value = 0;
                            }
                            else
                            {
                                e.Invoke();
                            }
                            return;
                        }
                        else if (action == 2 || action == -1)
                        {
                            ((EditControl)this.Form.IsPrintPost).Value = 0;
                            return;
                        }
                        else
                        {
                            // Any index other than -1, 0, 1 or 2 calls e.Invoke.
                            e.Invoke();
                        }
                    });
                }
            });
        }
    }
}
